/*
 * Reads one contact address row per client from the legacy practice database, as in the documented
 * query: billing address lines, city, region, postal code, country description, work phone and
 * work email. ListAsync passes the connection details, the shared SQL and the private Parser to
 * LegacyParser.ListAsync, and Parser maps each row onto an immutable record keyed by the client
 * code. The record also declares IHasClient, alongside its LegacyRecord base keyed by a string.
 */
using System.Data.SqlClient;
using static Framework.TryAccessStatics;
using static System.AequorStatics;
using static System.StringExtensions_Display;
using static Statements;
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

/*
Data Source: Pracman60 on localhost (5.9.6020.1)Database Name: Pracman60_20260116120918
Query Name: PracMan 6 Addresses.queryDocumented: 2026-01-16T12:09:18
SELECT    Client.ClientCode           AS ClientCode, 
          Client.AttentionTo          AS Address1_AttentionTo, 
          Client.BillTo               AS Address1_BillTo, 
          Client.Line1                AS Address1_Line1, 
          Client.Line2                AS Address1_Line2, 
          Client.Line3                AS Address1_Line3, 
          Client.Line4                AS Address1_Line4, 
          Client.City                 AS Address1_City, 
          Client.Region               AS Address1_Region, 
          Country.Description         AS Address1_Country, 
          Client.ContactZip           AS Address1_PostalCode, 
          Client.WorkPhone            AS Phone_Work, 
          Client.Email                AS Email_Work
FROM      Client 
LEFT JOIN Country
    ON         Client.Country = Country.Country
ORDER BY  Client.ClientCode */

internal record ClientContactAddress : LegacyRecord<string>, IHasClient
{
    /// <summary>
    /// Filled from the same column as Id, so a record's key and its client code come from one
    /// value, though the two go through different context helpers.
    /// </summary>
    public required string ClientCode { get; init; }

    public required string Address1_AttentionTo { get; init; }

    public required string Address1_BillTo { get; init; }

    public required string Address1_Line1 { get; init; }

    public required string Address1_Line2 { get; init; }

    public required string Address1_Line3 { get; init; }

    public required string Address1_Line4 { get; init; }

    public required string Address1_City { get; init; }

    public required string Address1_Region { get; init; }

    public required string Address1_PostalCode { get; init; }

    /// <summary>
    /// Comes from the Country table's description through a left join, so a client whose country
    /// code has no match in Country is still returned.
    /// </summary>
    public required string Address1_Country { get; init; }

    public required string Phone_Work { get; init; }

    public required string Email_Work { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);


    /// <summary>
    /// Builds one record for the row the context is positioned on; Id and ClientCode both read the
    /// ClientCode column, while every other field goes through TryParseString for its own column.
    /// </summary>
    private static ClientContactAddress? Parser(DataReaderParserContext Context) =>
        new ClientContactAddress
        {
            Id = Context.EventId(Columns.ClientCode),
            ClientCode = Context.ClientCode(Columns.ClientCode),
            Address1_AttentionTo = Context.TryParseString(Columns.Address1_AttentionTo),
            Address1_BillTo = Context.TryParseString(Columns.Address1_BillTo),
            Address1_Line1 = Context.TryParseString(Columns.Address1_Line1),
            Address1_Line2 = Context.TryParseString(Columns.Address1_Line2),
            Address1_Line3 = Context.TryParseString(Columns.Address1_Line3),
            Address1_Line4 = Context.TryParseString(Columns.Address1_Line4),
            Address1_City = Context.TryParseString(Columns.Address1_City),
            Address1_Region = Context.TryParseString(Columns.Address1_Region),
            Address1_Country = Context.TryParseString(Columns.Address1_Country),
            Address1_PostalCode = Context.TryParseString(Columns.Address1_PostalCode),
            Phone_Work = Context.TryParseString(Columns.Phone_Work),
            Email_Work = Context.TryParseString(Columns.Email_Work)
        };


    /// <summary>
    /// Returns the records produced by LegacyParser.ListAsync for the given connection, with Parser
    /// as the per-row mapping; the token is passed through unchanged, so cancellation is handled by
    /// that call.
    /// </summary>
    public static IAsyncEnumerable<ClientContactAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = Statements.SQL;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
