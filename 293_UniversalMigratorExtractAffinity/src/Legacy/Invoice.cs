using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.Affinity.Legacy.Extensions;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.Affinity.Legacy;

/// <summary>
/// A representation of the legacy Invoices object.
/// </summary>
#pragma warning disable CA1711
internal partial record Invoice : LegacyRecord<long>
#pragma warning restore CA1711
{
    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required InvoiceStatus StatusCode { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required string ReferenceCode { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required long MatterId { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required long ClientId { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required string Subject { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required DateOnly? Issued_At { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal Fees { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal Disb { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal AnticipatedDisb { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal Sundries { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal Trust { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal Tax { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal FeesTax { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal DisbTax { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal AnticipatedDisbTax { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal SundriesTax { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal Fees_Paid { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal Disb_Paid { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal AnticipatedDisb_Paid { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal Sundries_Paid { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal Tax_Paid { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal FeesTax_Paid { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal DisbTax_Paid { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal AnticipatedDisbTax_Paid { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required decimal SundriesTax_Paid { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required DateOnly? Due_At { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required DateOnly? Created_At { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required DateOnly? Updated_At { get; init; }

    /// <inheritdoc />
    /// <remarks>
    /// This property is required.
    /// </remarks>
    public required string Created_ByReferenceCode { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The reference code is appended after the base display data, so the debugger shows the
        // invoice's identity first and then its human-readable code.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode);
    }

    /// <summary>
    /// Parses a new instance of <see cref="Invoice"/> with the information from the current row within the given <paramref name="Context"/>.
    /// </summary>
    /// <param name="Context">An instance of <see cref="DataReaderParserContext"/> from which to parse the <see cref="Invoice"/>.</param>
    /// <returns>A parsed instance of <see cref="Invoice"/>.</returns>
    private static Invoice Parser(DataReaderParserContext Context)
    {
        // Each column is read by its ColumnIndex, so the reader's row must match the column layout
        // the index constants were built for; reordering columns in the query without updating
        // those constants would put values into the wrong properties.
        return new Invoice
        {
            Id = Context.TryParseLong(InvoiceIdColumn.ColumnIndex),
            ReferenceCode = Context.TryParseString(InvoiceCodeColumn.ColumnIndex, shouldTrim: true),
            MatterId = Context.TryParseLong(MatterIdColumn.ColumnIndex),
            ClientId = Context.TryParseLong(ClientIdColumn.ColumnIndex),
            Subject = Context.TryParseString(SubjectColumn.ColumnIndex, shouldTrim: true),
            StatusCode = InvoiceStatuses.Parse(Context.TryParseString(StatusCodeColumn.ColumnIndex, shouldTrim: true)),
            Issued_At = Context.TryParseDateOnly(InvoiceRecordDateColumn.ColumnIndex).OldIsNull(),
            Due_At = Context.TryParseDateOnly(InvoiceDueDateColumn.ColumnIndex).OldIsNull(),
            Fees = Context.TryParseDecimal(InvoiceFeesColumn.ColumnIndex),
            Disb = Context.TryParseDecimal(InvoiceDisbColumn.ColumnIndex),
            AnticipatedDisb = Context.TryParseDecimal(AnticipatedDisburseColumn.ColumnIndex),
            Sundries = Context.TryParseDecimal(InvoiceSundryColumn.ColumnIndex),
            Trust = Context.TryParseDecimal(TrustColumn.ColumnIndex),
            Tax = Context.TryParseDecimal(TaxAmountColumn.ColumnIndex),
            FeesTax = Context.TryParseDecimal(FeesTaxColumn.ColumnIndex),
            DisbTax = Context.TryParseDecimal(DisbTaxColumn.ColumnIndex),
            AnticipatedDisbTax = Context.TryParseDecimal(AnticipatedDisburseTaxColumn.ColumnIndex),
            SundriesTax = Context.TryParseDecimal(SundriesTaxColumn.ColumnIndex),
            Fees_Paid = Context.TryParseDecimal(FeesPaidColumn.ColumnIndex),
            Disb_Paid = Context.TryParseDecimal(DisbPaidColumn.ColumnIndex),
            AnticipatedDisb_Paid = Context.TryParseDecimal(AnticipatedDisburseCollectedColumn.ColumnIndex),
            Sundries_Paid = Context.TryParseDecimal(SundriesPaidColumn.ColumnIndex),
            Tax_Paid = Context.TryParseDecimal(TaxPaidColumn.ColumnIndex),
            FeesTax_Paid = Context.TryParseDecimal(FeesTaxPaidColumn.ColumnIndex),
            DisbTax_Paid = Context.TryParseDecimal(DisbTaxPaidColumn.ColumnIndex),
            AnticipatedDisbTax_Paid = Context.TryParseDecimal(AnticipatedDisburseTaxCollectedColumn.ColumnIndex),
            SundriesTax_Paid = Context.TryParseDecimal(SundriesTaxPaidColumn.ColumnIndex),
            Created_At = Context.TryParseDateOnly(CreatedDateColumn.ColumnIndex).OldIsNull(),
            Updated_At = Context.TryParseDateOnly(LastUpdatedDateColumn.ColumnIndex).OldIsNull(),
            Created_ByReferenceCode = Context.TryParseString(CreatedByColumn.ColumnIndex, shouldTrim: true),
        };
    }

    /// <summary>
    /// Retrieves a list of models from the database connection.
    /// </summary>
    /// <param name="ConnectionString">A string containing the connection string with which to connect to the database.</param>
    /// <param name="ConnectionType">The type of database connection that should be opened.</param>
    /// <param name="Token">A <see langword="struct"/> inheriting from <see cref="CancellationToken"/> which may be used to cancel the operation.</param>
    /// <returns>An <see langword="async"/> enumerable containing the models in the database.</returns>
    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The name is schema-qualified and bracketed so it resolves to the dbo table whatever the
        // connection's default schema is.
        var QualifiedTableName = @"[dbo].[Invoices]";

        // Rows are streamed rather than loaded at once; the static Parser turns each row into a
        // record as it is read, and Token can stop the enumeration part way through.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QualifiedTableName, Token);
    }
}
