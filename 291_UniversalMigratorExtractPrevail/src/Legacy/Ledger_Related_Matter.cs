/*
 * Reads the rows of the LedgerRelatedMatter table and turns each into a record that ties a ledger
 * to a matter, an invoice and a user. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync, which uses Parser to build one record per row.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Ledger_Related_Matter : LegacyRecord<string>
{
    public required string LedgerId { get; init; } = null!;
    public required string MatterId { get; init; } = null!;
    public required string InvoiceId { get; init; } = null!;
    public required string UserId { get; init; } = null!;
    /// <summary>
    /// Builds one record from the current row. Id and LedgerId both come from TryParseId, while the
    /// matter, invoice and user ids are read from named columns.
    /// </summary>
    private static Ledger_Related_Matter Parser(DataReaderParserContext Context) =>
        new Ledger_Related_Matter
        {
            Id = Context.TryParseId(),
            LedgerId = Context.TryParseId(),
            MatterId = Context.TryParseString("matter_id"),
            InvoiceId = Context.TryParseString("invoice_id"),
            UserId = Context.TryParseString("user_id"),
        };
    public static IAsyncEnumerable<Ledger_Related_Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = "SELECT * from [LedgerRelatedMatter]";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
