/*
 * Reads the active rows of the PracticeAreas table into string-keyed PracticeArea records.
 * ListAsync passes the query and the row mapper Parser to LegacyParser.ListAsync and returns the
 * resulting async sequence.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

internal record PracticeArea : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    /// <summary>
    /// The record's Id comes from the PracticeArea_Id column. The Id column is read first, but its
    /// value is not kept.
    /// </summary>
    private static PracticeArea Parser(DataReaderParserContext Context)
    {
        Context.TryParseString("Id", true);

        return new PracticeArea()
        {
            Id = Context.TryParseString("PracticeArea_Id", true)!,

            ReferenceCode = Context.TryParseString("ReferenceCode", true)!,
            Subject = Context.TryParseString("Subject", true)!
        };
    }

    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query selects every column that Parser reads, and IsActive = 1 limits the results to
        // active rows.
        const string QueryText = "SELECT Id, ReferenceCode, Subject, PracticeArea_Id FROM PracticeAreas WHERE IsActive = 1;";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
    }
}
