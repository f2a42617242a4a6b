/*
 * Reads archived calendar entries from the legacy database. ListAsync hands the archived-calendar
 * query and the private Parser to LegacyParser.ListAsync, which uses Parser to turn result rows
 * into immutable records. Parser derives the start and end times and marks an entry as a task when
 * neither has a time of day. It also carries the client and matter codes that the IHasClient and
 * IHasMatter interfaces expose.
 */
using UniversalMigrator.Extract.PerfectLaw.Constants;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

internal record CalendarEntryArchived : LegacyRecord<string>, IHasMatter, IHasClient
{
	public required bool IsTask { get; init; }
	public required DateTime Due_At { get; init; }
	public required DateTime Date_From { get; init; }
	public required DateTime Date_Till { get; init; }

	public required string? ClientCode { get; init; }
	public required string? MatterCode { get; init; }

	public required string? LocationCode { get; init; }

	public required string? Created_By { get; init; }
	public required string? Description { get; init; }

	/// <summary>
	/// Appends Description to whatever the base record already shows in the debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description)
		;

	private static CalendarEntryArchived Parser(DataReaderParserContext Context)
	{
		string id = Context.EventId(Columns.CalendarEntryArchived.Event_Id);

		// Both values are built from the Starts column. The start pairs it with the Date column,
		// and the end pairs it with the Time column.
		DateTime From = Context.PerfectLawDateTime(Columns.CalendarEntryArchived.Starts, Columns.CalendarEntryArchived.Date);
		DateTime Till = Context.PerfectLawDateTime(Columns.CalendarEntryArchived.Starts, Columns.CalendarEntryArchived.Time);

		bool isTask = false;
		// Only exact midnight on both ends makes a task. For example, 00:00 to 00:00 is a task,
		// but 00:00 to 17:30 stays a plain entry.
		if (From.TimeOfDay == TimeSpans.Zero && Till.TimeOfDay == TimeSpans.Zero)
		{
			isTask = true;
		}

		// Due_At receives the same value as Date_From, so every entry's due moment is its start.
		return new CalendarEntryArchived
		{
			Id = id,
			IsTask = isTask,
			ClientCode = Context.ClientCode(Columns.CalendarEntryArchived.Client_Code),
			MatterCode = Context.MatterCode(Columns.CalendarEntryArchived.File_Code),
			Description = Context.TryParseString(Columns.CalendarEntryArchived.Description, true),
			Date_From = From,
			Due_At = From,
			Date_Till = Till,
			LocationCode = Context.TryParseString(Columns.CalendarEntryArchived.Location_Code, true),
			Created_By = Context.TryParseString(Columns.CalendarEntryArchived.Username, true),
		};
	}

	public static IAsyncEnumerable<CalendarEntryArchived> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		string query = Queries.ListCalendarEntriesArchived;

		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			query,
			Token);
	}
}
