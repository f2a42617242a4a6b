/*
 * Maps each row of the calendar select-all command onto an immutable Calendar_CalendarEntry and
 * exposes the rows as an async stream. ListAsync pairs the command from dsCalendar with the
 * private Parser and hands both to LegacyParser, which is given Parser to turn rows into records.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

internal record Calendar_CalendarEntry : LegacyRecord<long>
{

    public long MatterId { get; init; }
    public bool IsPrivate { get; init; }
    public DateTime DueDate { get; init; }
    public DateTime EndDate { get; init; }
    public string Type { get; init; } = string.Empty;
    public string What { get; init; } = string.Empty;
    public string Status { get; init; } = string.Empty;
    public DateTime Created_At { get; init; }
    public string Created_By { get; init; } = string.Empty;
    public string MemoRtf { get; init; } = string.Empty;
    public string Location { get; init; } = string.Empty;

    /// <summary>
    /// Adds Type and the memo text after whatever the base display already shows, so entries can be
    /// told apart in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(MemoRtf);
    }

    /// <summary>
    /// Id comes from the internal record number column and the memo column lands in MemoRtf; every
    /// field is read through the context's TryParse helpers rather than straight from the reader.
    /// </summary>
    static Calendar_CalendarEntry Parser(DataReaderParserContext Context)
    {
        return new Calendar_CalendarEntry
        {
            Id = Context.TryParseLong(dcCalendar.Internal_Record_Number),
            MatterId = Context.TryParseLong(dcCalendar.internal_matter_no),
            IsPrivate = Context.TryParseBoolYN(dcCalendar.is_private_fg),
            DueDate = Context.TryParseDateTime(dcCalendar.due_date),
            EndDate = Context.TryParseDateTime(dcCalendar.end_date),
            Type = Context.TryParseString(dcCalendar.type, true),
            What = Context.TryParseString(dcCalendar.what, true),
            Status = Context.TryParseString(dcCalendar.status, true),
            Created_At = Context.TryParseDateTime(dcCalendar.created_date),
            Created_By = Context.TryParseString(dcCalendar.created_by, true),
            MemoRtf = Context.TryParseString(dcCalendar.memo, true),
            Location = Context.TryParseString(dcCalendar.location, true),
        };
    }

    /// <summary>
    /// Not async itself: it builds the command and returns the sequence LegacyParser produces,
    /// passing the cancellation token on.
    /// </summary>
    public static IAsyncEnumerable<Calendar_CalendarEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Command = dsCalendar.GetSelectAllCommand();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }

}
