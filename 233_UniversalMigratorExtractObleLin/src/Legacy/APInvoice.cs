/*
 * Reads accounts-payable invoice rows from a legacy database into immutable APInvoice records.
 * ListAsync passes the invoice list query and the private Parser to LegacyParser.ListAsync, which
 * calls Parser with a DataReaderParserContext for each row. Parser maps each legacy column onto a
 * property. The base AuditRecord carries the Id and the created/updated audit fields.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

/// <summary>
/// Keyed by a single long Id. Every property is required and init-only, so Parser sets each
/// instance completely once.
/// </summary>
internal record APInvoice : AuditRecord<long>
{
    public required long? VoucherTypeId { get; init; }
    public required long? VendorId { get; init; }
    public required long? VendorRemitToId { get; init; }
    public required long? DisplayOrder { get; init; }
    public required long? CheckRequestId { get; init; }
    public required decimal? Amount_Total { get; init; }
    public required decimal? Amount_due { get; init; }
    public required string? ReferenceCode { get; init; }
    public required string? Description { get; init; }
    public required string? PaymentStatus { get; init; }
    public required DateTime? Date_Issued { get; init; }
    public required DateTime? Date_Due { get; init; }

    /// <summary>
    /// Keeps whatever the base display shows and appends the Description, so a debugger view
    /// identifies the invoice by its text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
        Data.Add(Description);

    /// <summary>
    /// Several properties take their values from differently named columns: Date_Issued from
    /// InvoiceDate, Amount_Total from TotalWithVoid, Amount_due from Total, ReferenceCode from Name
    /// and PaymentStatus from PaymentMade. The four foreign-key ids pass through DefaultIsNull(0),
    /// while Id and DisplayOrder are kept as parsed.
    /// </summary>
    private static APInvoice Parser(DataReaderParserContext Context) => new APInvoice
    {
        Id = Context.TryParseLong(LegacyColumns.apinvoice.sourceID),
        DisplayOrder = Context.TryParseLong(LegacyColumns.apinvoice.sortOrder),
        Date_Issued = Context.TryParseDateTime(LegacyColumns.apinvoice.InvoiceDate).OldIsNull(),
        Date_Due = Context.TryParseDateTime(LegacyColumns.apinvoice.Date_Due).OldIsNull(),
        VoucherTypeId = Context.TryParseLong(LegacyColumns.apinvoice.VoucherTypeId).DefaultIsNull(0),
        VendorId = Context.TryParseLong(LegacyColumns.apinvoice.VendorId).DefaultIsNull(0),
        VendorRemitToId = Context.TryParseLong(LegacyColumns.apinvoice.VendorRemitToId).DefaultIsNull(0),
        CheckRequestId = Context.TryParseLong(LegacyColumns.apinvoice.CheckRequestId).DefaultIsNull(0),
        Amount_Total = Context.TryParseDecimal(LegacyColumns.apinvoice.TotalWithVoid),
        Amount_due = Context.TryParseDecimal(LegacyColumns.apinvoice.Total),
        ReferenceCode = Context.TryParseString(LegacyColumns.apinvoice.Name, true),
        Description = Context.Description(LegacyColumns.apinvoice.Description),
        PaymentStatus = Context.TryParseString(LegacyColumns.apinvoice.PaymentMade, true),
        Created_At = Context.Created_At(LegacyColumns.apinvoice.dateRecorded),
        Created_By_Login = Context.Created_By(LegacyColumns.apinvoice.userRecorded),
        Updated_At = Context.Updated_At(LegacyColumns.apinvoice.lastEditTime),
        Updated_By_Login = Context.Created_By(LegacyColumns.apinvoice.userRecorded)
    };

    /// <summary>
    /// Returns an async stream for callers to consume with await foreach. The token is handed
    /// unchanged to LegacyParser, which does the querying.
    /// </summary>
    public static IAsyncEnumerable<APInvoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string QueryFrom = LegacyQueries.apinvoice.ListQuery_Invoices;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryFrom, Token);
    }
}
