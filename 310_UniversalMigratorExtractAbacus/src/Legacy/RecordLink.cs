/*
 * Splits a trimmed string into a record id followed by a two-character type code.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy
	;

internal record RecordLink : LegacyRecord<string>
	{
	public string Type {get; init;} =
		null!;

	/// <summary>
	/// Needs more than two characters after trimming; for example, "12345MA" gives Id "12345" and
	/// Type "MA". Null, blank, or two-character input returns null.
	/// </summary>
	public static RecordLink? Parse
		(string? Input
		) =>
		Input?.Trim() is {Length: > 2} input
			? new()
				{
				Id = input[..^2],
				Type = input[^2..]
				}
			: null;

	public override string ToString()
		{
		StringBuilder sb = new();

		sb.Append("RecordLink");
		sb.Append(" { ");

		if (PrintMembers(sb))
			sb.Append(' ');

		sb.Append('}');

		return sb.ToString();
		}

	protected override bool PrintMembers
		(StringBuilder builder
		)
		{
		// Adds ", " only when the base printed a member. Returns true because Type is always
		// written.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Type = ");
		builder.Append(Type);

		return true;
		}
	}
