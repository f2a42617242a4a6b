/*
 * Loads the rows of tbl_calendarcategory as CalendarEntryCategory records keyed by a string Id. It
 * uses the same ListAsync and Parser pairing as the other legacy records.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

internal record CalendarEntryCategory : LegacyRecord<string>
{
    public required string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    static CalendarEntryCategory Parser(DataReaderParserContext Context)
    {
        return new CalendarEntryCategory
        {
            Id = Context.TryParseString("CalendarID"),
            Description = Context.TryParseString("CategoryName")
        };
    }

    public static IAsyncEnumerable<CalendarEntryCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Query = "SELECT * FROM [dbo].[tbl_calendarcategory]";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
