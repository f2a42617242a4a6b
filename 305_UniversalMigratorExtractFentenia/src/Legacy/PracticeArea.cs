/*
 * Loads every row of the PRACTICEAREAS table as PracticeArea records keyed by a long id. ListAsync
 * hands the query and Parser to LegacyParser.ListAsync, and Parser reads the ID, PA_SUBJECT and
 * PA_DESCRIPTION columns.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.FenteniaAccounting.Legacy;

internal record PracticeArea : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public required string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Appends the subject to the base debugger display so that entries can be told apart by
        // name.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    static PracticeArea Parser(DataReaderParserContext Context)
    {
        // The null-forgiving operators declare the subject and description non-null for the
        // required string properties.
        return new PracticeArea
        {
            Id = Context.TryParseLong("ID"),
            Subject = Context.TryParseString("PA_SUBJECT")!,
            Description = Context.TryParseString("PA_DESCRIPTION")!
        };
    }

    public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Sql = /*lang=sql-mssq*/"""
            SELECT * FROM PRACTICEAREAS
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }
}
