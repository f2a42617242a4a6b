using System.Diagnostics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using __ = Text.__SolvaLio;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// The Legacy <see cref="Invoice"/> Record
/// </summary>
internal record Invoice : LegacyRecord<string>
{
    /// <summary>
    /// The <see cref="Type"/> of the <see cref="Invoice"/> <see langword="record"/>
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    protected override Type EqualityContract => typeof(Invoice);

    /// <summary>
    /// Contact Id
    /// </summary>
    public required string ContactId { get; init; }

    /// <summary>
    /// Matter Id
    /// </summary>
    public required string MatterId { get; init; }

    /// <summary>
    /// Statement Id
    /// </summary>
    public required string StatementId { get; init; }

    /// <summary>
    /// Invoice Date
    /// </summary>
    public required DateOnly InvoiceDate { get; init; }

    /// <summary>
    /// Due Date
    /// </summary>
    public required DateOnly DueDate { get; init; }

    /// <summary>
    /// Total
    /// </summary>
    public required decimal Total { get; init; }

    /// <summary>
    /// Outstanding
    /// </summary>
    public required decimal Outstanding { get; init; }

    /// <summary>
    /// Created At
    /// </summary>
    public required DateTime Created_At { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

    /// <inheritdoc/>
    static Invoice Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(__.InvoiceId),
        ContactId = Context.TryParseString(__.ContactId),
        MatterId = Context.TryParseString(__.MatterId),
        StatementId = Context.TryParseString(__.StatementId),
        DueDate = Context.TryParseDateOnly(__.DueDate),
        InvoiceDate = Context.TryParseDateOnly(__.InvoiceDate),
        Total = Context.TryParseDecimal(__.Total),
        Outstanding = Context.TryParseDecimal(__.Outstanding),
        Created_At = Context.Created_At(__.Created),
    };

    /// <summary>
    /// List all <see cref="Invoice"/> Records
    /// </summary>
    /// <param name="ConnectionString"></param>
    /// <param name="ConnectionType"></param>
    /// <param name="Token"></param>
    /// <returns></returns>
    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString
        , DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query must return InvoiceId, ContactId, MatterId, StatementId, DueDate, InvoiceDate,
        // Total, Outstanding and Created. Outstanding is read as stored, not worked out from Total
        // and payments. For example, a Total of 100 with an Outstanding of 40 is kept as 100 and
        // 40.
        var query = __.Invoices;
        // Id comes from the InvoiceId column, so it matches ExpenseActivity.InvoiceId. DueDate and
        // InvoiceDate are both read as DateOnly, and the Parser does not check their order. Rows
        // are streamed through Parser, and Token can cancel the listing.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
