/*
 * Reads rows that link users to calendar events. ListAsync passes the relations query and Parser
 * to LegacyParser.ListAsync, and Parser maps each row's id, user code and record id into an
 * immutable record.
 */
using UniversalMigrator.Extract.PerfectLaw.Constants;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record CalendarEntryRelatedUser : LegacyRecord<string>
{
	public required string User_Id { get; init; }
	public required string Event_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(User_Id, Event_Id)
		;

	private static CalendarEntryRelatedUser Parser(DataReaderParserContext Context)
	{
		// The ! operators only silence nullable warnings. A null from UserCode or TryParseString
		// would still be stored in these non-nullable properties.
		return new CalendarEntryRelatedUser
		{
			Id = Context.TryParseString(Columns.CalendarEntryRelatedUser.Id),
			User_Id = Context.UserCode(Columns.CalendarEntryRelatedUser.User_Id)!,
			Event_Id = Context.TryParseString(Columns.CalendarEntryRelatedUser.Record_Id)!,
		};
	}

	public static IAsyncEnumerable<CalendarEntryRelatedUser> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		string query = Queries.ListCalendarEntryRelations;

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			query,
			Token);
	}
}
