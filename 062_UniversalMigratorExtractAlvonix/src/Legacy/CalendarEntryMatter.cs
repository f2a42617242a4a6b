/*
 * Builds links from calendar rows to matters out of the same legacy calendar table. Each row whose
 * CaseID is not null yields one record that pairs the row's ID with the id returned by
 * Context.CaseId. The record derives from the non-generic LegacyRecord and has no id of its own.
 * CalendarEntryId reuses the calendar row ID so the link joins to CalendarEntry.Id. The copy,
 * text, hash and equality members extend the base versions with the two ids.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Table;
using UniversalMigrator.Storage.Utilities;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record CalendarEntryMatter : LegacyRecord
{
	/// <summary>
	/// Copies both ids on top of the base copy. A new property must be added here as well, or
	/// with-expressions will drop it.
	/// </summary>
	[SetsRequiredMembers]
	protected CalendarEntryMatter(CalendarEntryMatter original)
		: base(original)
	{
		this.CalendarEntryId = original.CalendarEntryId;
		this.MatterId = original.MatterId;
	}

	public CalendarEntryMatter()
	{
	}

	public required long CalendarEntryId { get; init; } // references CalendarEntry.Id

	public required long MatterId { get; init; } // references Case.Id

	#region Parsing

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	private static CalendarEntryMatter Parser(DataReaderParserContext Context)
		=> new()
		{
			CalendarEntryId = Context.TryParseLong("ID"), //use the same ID as CalendarEntry.Id

			MatterId = Context.CaseId("CaseID"),
		};

	public static IAsyncEnumerable<CalendarEntryMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Rows with a null CaseID are skipped, so a calendar entry without a matter gets no link.
		// Ordering by ID keeps links in calendar entry order.
		var commandText = $"select [ID], [CaseID] from [dbo].[tblCalendar] where [CaseID] is not null order by [ID]";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
	}

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(nameof(CalendarEntryMatter));
		builder.Append(" { ");
		if (this.PrintMembers(builder))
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
		builder.Append("CalendarEntryId = ");
		builder.Append(this.CalendarEntryId.ToString());
		builder.Append(", MatterId = ");
		builder.Append(this.MatterId.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		// Combines the base hash with both ids, matching the fields that Equals compares.
		return (base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.CalendarEntryId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.MatterId);
	}

	public virtual bool Equals(CalendarEntryMatter? other)
	{
		// Two links are equal only when the base parts match and both the calendar entry id and
		// the matter id match.
		return (object)this == other || (base.Equals((LegacyRecord?)other) && EqualityComparer<long>.Default.Equals(this.CalendarEntryId, other.CalendarEntryId) && EqualityComparer<long>.Default.Equals(this.MatterId, other.MatterId));
	}
	#endregion
}
