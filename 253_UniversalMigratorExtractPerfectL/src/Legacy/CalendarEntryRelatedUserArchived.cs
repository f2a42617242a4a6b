/*
 * Reads user-to-event links for archived calendar entries. It mirrors CalendarEntryRelatedUser,
 * but ListAsync runs the archived relations query through LegacyParser.ListAsync with this type's
 * Parser.
 */
using UniversalMigrator.Extract.PerfectLaw.Constants;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record CalendarEntryRelatedUserArchived : LegacyRecord<string>
{
	public required string User_Id { get; init; }
	public required string Event_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(User_Id, Event_Id)
		;

	private static CalendarEntryRelatedUserArchived Parser(DataReaderParserContext Context)
	{
		// Reuses the CalendarEntryRelatedUser column constants, so both queries must return the
		// same column layout. As there, the ! operators do not stop nulls being stored.
		return new CalendarEntryRelatedUserArchived
		{
			Id = Context.TryParseString(Columns.CalendarEntryRelatedUser.Id),
			User_Id = Context.UserCode(Columns.CalendarEntryRelatedUser.User_Id)!,
			Event_Id = Context.TryParseString(Columns.CalendarEntryRelatedUser.Record_Id)!,
		};
	}

	public static IAsyncEnumerable<CalendarEntryRelatedUserArchived> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		string query = Queries.ListCalendarEntryRelationsArchived;

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			query,
			Token);
	}
}
