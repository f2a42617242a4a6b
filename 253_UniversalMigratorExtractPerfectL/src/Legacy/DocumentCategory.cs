/*
 * Loads document categories from the legacy database, ordered by subject, and maps each row to a
 * record keyed by its category code.
 */
using System.Data.SqlClient;
using static Framework.TryAccessStatics;
using static System.AequorStatics;
using static System.StringExtensions_Display;
using static Statements;
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

/*
Data Source: Pracman60 on localhost (5.9.6020.1)Database Name: Pracman60_20260116120918
Query Name: PracMan 6 Document Categories.queryDocumented: 2026-01-16T12:09:18
SELECT Subject, 
       Category as ReferenceCode
FROM   Document_Category
ORDER BY Subject */

internal record DocumentCategory : LegacyRecord<string>
{
    public required string Subject { get; init; }
    public required string ReferenceCode { get; init; }

    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);


    private static DocumentCategory? Parser(DataReaderParserContext Context)
    {
        // The category code is read once and used for both Id and ReferenceCode, so the key and
        // the reference code are always equal.
        var Category = Context.TryParseString(Columns.ReferenceCode, false);

        return new DocumentCategory
        {
            Id = Category,
            ReferenceCode = Category,
            Subject = Context.Description(Columns.Subject)
        };
    }

    /// <summary>
    /// Same pattern as the other legacy lists: Parser is handed to LegacyParser.ListAsync together
    /// with the shared SQL and the token.
    /// </summary>
    public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = Statements.SQL;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
