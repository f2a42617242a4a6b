/*
 * Turns rows of the legacy "matter_dates" table into immutable records that attach a dated entry,
 * keyed by a date label id, to a matter, on top of the audit members from AuditRecord. ListAsync
 * passes the table name and the private Parser to LegacyParser.ListAsync and returns its async
 * sequence. Parser reads each column by name, with "date" going through TryParseDateTime. The copy
 * constructor, PrintMembers, GetHashCode and Equals cover MatterId, DateLabelId and Date in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

internal record MatterDate: AuditRecord
{
	public required string MatterId { get; init; }

	public required string DateLabelId { get; init; }

	public required DateTime Date { get; init; }

	[SetsRequiredMembers]
	protected MatterDate(MatterDate original): base(original)
	{
		MatterId = original.MatterId;
		DateLabelId = original.DateLabelId;
		Date = original.Date;
	}

	public MatterDate()
	{
	}

	/// <summary>
	/// The debugger display adds the date itself after the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Date);

	private static MatterDate Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		MatterId = Context.TryParseString("matter_id")!,
		DateLabelId = Context.TryParseString("date_label_id")!,
		Date = Context.TryParseDateTime("date"),
		Created_At = Context.Created_At(),
		Updated_At = Context.Updated_At(),
		Created_By_StaffId = Context.Created_By_StaffId(),
		Updated_By_StaffId = Context.Updated_By_StaffId(),
	};

	public static IAsyncEnumerable<MatterDate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<MatterDate>(ConnectionString, ConnectionType, Parser, "matter_dates", Token);

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(MatterDate));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("MatterId = ");
		builder.Append(MatterId);
		builder.Append(", DateLabelId = ");
		builder.Append(DateLabelId);
		builder.Append(", Date = ");
		// DateTime.ToString() formats with the current culture, so this text can vary between
		// machines.
		builder.Append(Date.ToString());
		return true;
	}

	/// <summary>
	/// Hashing folds the base, MatterId, DateLabelId and Date in order. DateTime equality and
	/// hashing look only at ticks, so two dates with equal ticks but different Kind compare equal
	/// and hash alike.
	/// </summary>
	public override int GetHashCode() => ((base.GetHashCode() * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(MatterId)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(DateLabelId)) * -1521134295 +
		EqualityComparer<DateTime>.Default.GetHashCode(Date);

	/// <summary>
	/// base.Equals must reject a null other, because the later terms read other's properties
	/// without a check.
	/// </summary>
	public virtual bool Equals(MatterDate? other) => ReferenceEquals(this, other) ||
		base.Equals(other) && EqualityComparer<string>.Default.Equals(MatterId, other.MatterId) &&
		EqualityComparer<string>.Default.Equals(DateLabelId, other.DateLabelId) &&
		EqualityComparer<DateTime>.Default.Equals(Date, other.Date);
}
