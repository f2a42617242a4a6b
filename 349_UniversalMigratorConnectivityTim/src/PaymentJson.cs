/*
 * Holds one payment record as init-only values keyed by the long identifier inherited from
 * JsonBase, and renders it as text. ToString wraps the type name and braces around PrintMembers.
 * PrintMembers first lets the base record write its own members, then appends each payment field
 * as "Name = value".
 */
using System;
using System.Text;

using UniversalMigrator.Data;

namespace UniversalMigrator.Connectivity.TimeSolv;

public record PaymentJson : JsonBase<long>
{
	public double Amount { get; init; }

	public double Balance { get; init; }

	public long CreatedBy { get; init; }

	public DateTime CreatedDate { get; init; }

	public DateTime Date { get; init; }

	public string? Notes { get; init; }

	public string? PaymentMethod { get; init; }

	public long ProjectId { get; init; }

	public string? Reference { get; init; }

	/// <summary>
	/// Builds on the base display, adding PaymentMethod to its Type part and Amount to its Data
	/// part.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(PaymentMethod).Data.Add(Amount);

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(PaymentJson)).Append(" { ");
		// PrintMembers here always returns true, so a space always comes before the closing brace.
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator is added only when the base wrote something, so the first payment field
		// never gets a stray leading comma.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		// Numbers and dates are formatted with the current culture, so an Amount of 12.5 may print
		// as 12,5 on some systems.
		builder.Append(nameof(Amount)).Append(" = ").Append(Amount.ToString());
		builder.Append(", ");
		builder.Append(nameof(Balance)).Append(" = ").Append(Balance.ToString());
		builder.Append(", ");
		builder.Append(nameof(CreatedBy)).Append(" = ").Append(CreatedBy.ToString());
		builder.Append(", ");
		builder.Append(nameof(CreatedDate)).Append(" = ").Append(CreatedDate.ToString());
		builder.Append(", ");
		builder.Append(nameof(Date)).Append(" = ").Append(Date.ToString());
		builder.Append(", ");
		// Casting to object selects Append(object), which appends nothing for null, so a missing
		// note prints as "Notes = " with an empty value.
		builder.Append(nameof(Notes)).Append(" = ").Append((object?)Notes);
		builder.Append(", ");
		builder.Append(nameof(PaymentMethod)).Append(" = ").Append((object?)PaymentMethod);
		builder.Append(", ");
		builder.Append(nameof(ProjectId)).Append(" = ").Append(ProjectId.ToString());
		builder.Append(", ");
		builder.Append(nameof(Reference)).Append(" = ").Append((object?)Reference);
		return true;
	}
}
