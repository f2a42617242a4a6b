/*
 * Builds links from calendar rows to contacts out of the same legacy calendar table. Each row
 * whose ClientID is not null yields one record that pairs the row's ID with the id returned by
 * Context.ClientId. The record derives from the non-generic LegacyRecord and carries no id of its
 * own. Instead, CalendarEntryId reuses the calendar row ID so the link joins to CalendarEntry.Id.
 * The copy, text, hash and equality members extend the base versions with the two ids.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Table;
using UniversalMigrator.Storage.Utilities;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record CalendarEntryContact : LegacyRecord
{
	/// <summary>
	/// Copies both ids on top of the base copy. A new property must be added here as well, or
	/// with-expressions will drop it.
	/// </summary>
	[SetsRequiredMembers]
	protected CalendarEntryContact(CalendarEntryContact original)
		: base(original)
	{
		this.CalendarEntryId = original.CalendarEntryId;
		this.ContactId = original.ContactId;
	}

	public CalendarEntryContact()
	{
	}

	public required long CalendarEntryId { get; init; } // references CalendarEntry.Id

	public required long ContactId { get; init; } // references Client.Id

	#region Parsing

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	private static CalendarEntryContact Parser(DataReaderParserContext Context)
		=> new()
		{
			CalendarEntryId = Context.TryParseLong("ID"), //use the same ID as CalendarEntry.Id

			ContactId = Context.ClientId("ClientID"),
		};

	public static IAsyncEnumerable<CalendarEntryContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The null filter means calendar rows without a client produce no link at all, rather than
		// a link with a missing contact. Ordering by ID keeps links in calendar entry order.
		var commandText = $"select [ID], [ClientID] from [dbo].[tblCalendar] where [ClientID] is not null order by [ID]";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token);
	}

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(nameof(CalendarEntryContact));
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
		builder.Append(", ContactId = ");
		builder.Append(this.ContactId.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		// Combines the base hash with both ids, matching the fields that Equals compares.
		return (base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.CalendarEntryId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.ContactId);
	}

	public virtual bool Equals(CalendarEntryContact? other)
	{
		// Two links are equal only when the base parts match and both the calendar entry id and
		// the contact id match.
		return (object)this == other || (base.Equals((LegacyRecord?)other) && EqualityComparer<long>.Default.Equals(this.CalendarEntryId, other.CalendarEntryId) && EqualityComparer<long>.Default.Equals(this.ContactId, other.ContactId));
	}
	#endregion
}
