/*
 * Models one invoice row from the legacy ValmeRa database as an immutable record whose properties
 * are all required and init-only. Parser turns the current data reader row into an Invoice by
 * reading each column named in Constants through DataReaderParserContext helpers. ListAsync passes
 * Parser with Constants.InvoiceQuery to LegacyParser.ListAsync to produce the records as an async
 * stream. The debugger display adds the invoice type, bill number and matter id to what LegacyBase
 * shows.
 */
using static UniversalMigrator.Extract.ValmeRa.Legacy.__DataReaderExtensions;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/// <summary>
/// Represents an Invoice in the ValmeRa system.
/// </summary>
record Invoice : LegacyBase
{
    /// <summary>
    /// Nullable; Parser does not store the raw parsed long but passes it through DefaultIsNull with
    /// 0L, as it also does for LinkedId and Created_ById.
    /// </summary>
    public required long? MatterId

    {
        get;
        init;
    }

    public required string GLAccountId

    {
        get;
        init;
    }

    public required string GLToAccountId

    {
        get;
        init;
    }

    public required long? LinkedId

    {
        get;
        init;
    }

    public required string BillNumber

    {
        get;
        init;
    }

    public required string ReferenceCode

    {
        get;
        init;
    }

    /// <summary>
    /// Nullable date; Parser passes the parsed value through OldIsNull with DefaultDate, unlike
    /// Created_At and Updated_At, which use the context's own Created_At and Updated_At helpers.
    /// </summary>
    public required DateOnly? Issued_At

    {
        get;
        init;
    }

    public required string Description

    {
        get;
        init;
    }

    public required bool IsBillable

    {
        get;
        init;
    }

    /// <summary>
    /// Comes from a text column through InvoiceTypes.Parse, while InvoiceSubType comes from a
    /// numeric column through InvoiceSubTypes.Parse.
    /// </summary>
    public required InvoiceType InvoiceType

    {
        get;
        init;
    }

    public required InvoiceSubType InvoiceSubType

    {
        get;
        init;
    }

    public required bool IsReversed

    {
        get;
        init;
    }

    public required decimal Amount

    {
        get;
        init;
    }

    public required decimal Disb

    {
        get;
        init;
    }

    public required decimal Tax1

    {
        get;
        init;
    }

    public required decimal Tax2

    {
        get;
        init;
    }

    /// <summary>
    /// Plain text from the payment type column, not an instance of the PaymentType record.
    /// </summary>
    public required string PaymentType

    {
        get;
        init;
    }

    public required DateOnly? Created_At

    {
        get;
        init;
    }

    public required long? Created_ById

    {
        get;
        init;
    }

    public required DateOnly? Updated_At

    {
        get;
        init;
    }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type
                .Add(InvoiceType)
            .Data
                .Add(BillNumber)
            .Postfix
                .AddExpression(MatterId, Constants.MatterIdExpression);

    /// <summary>
    /// Because every property is required, this object initializer must set each one, Id included,
    /// or the code will not compile, so a new property needs a matching column read here.
    /// BillNumber, both GL account ids and ReferenceCode are read with TyrParseId, and the two
    /// free-text columns are read with TryParseString passing true.
    /// </summary>
    private static Invoice Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.Id(Constants.IdColumn),
            MatterId = Context.TryParseLong(Constants.InvoiceMatterIdColumn).DefaultIsNull(0L),
            BillNumber = Context.TyrParseId(Constants.InvoiceBillNumberColumn),
            GLAccountId = Context.TyrParseId(Constants.InvoiceGLAccountIdColumn),
            GLToAccountId = Context.TyrParseId(Constants.InvoiceGLToAccountIdColumn),
            LinkedId = Context.TryParseLong(Constants.InvoiceLinkedIdColumn).DefaultIsNull(0L),
            Issued_At = Context.TryParseDateOnly(Constants.InvoiceIssuedAtColumn).OldIsNull(DefaultDate),
            ReferenceCode = Context.TyrParseId(Constants.InvoiceReferenceCodeColumn),
            Description = Context.TryParseString(Constants.InvoiceDescriptionColumn, true),
            IsBillable = Context.TryParseBool(Constants.InvoiceIsBillableColumn),
            InvoiceType = InvoiceTypes.Parse(Context.TryParseString(Constants.InvoiceTypeColumn, true)),
            InvoiceSubType = InvoiceSubTypes.Parse(Context.TryParseLong(Constants.InvoiceSubTypeColumn)),
            IsReversed = Context.TryParseBool(Constants.InvoiceIsReversedColumn),
            Amount = Context.TryParseDecimal(Constants.InvoiceAmountColumn),
            Disb = Context.TryParseDecimal(Constants.InvoiceDisbColumn),
            Tax1 = Context.TryParseDecimal(Constants.InvoiceTax1Column),
            Tax2 = Context.TryParseDecimal(Constants.InvoiceTax2Column),
            PaymentType = Context.TryParseString(Constants.InvoicePaymentTypeColumn, true),
            Created_At = Context.Created_At(Constants.InvoiceCreatedAtColumn),
            Created_ById = Context.TryParseLong(Constants.InvoiceCreatedByIdColumn).DefaultIsNull(0L),
            Updated_At = Context.Updated_At(Constants.InvoiceUpdatedAtColumn),
        };

    /// <summary>
    /// Asynchronously lists Invoice objects from the specified connection.
    /// </summary>
    /// <param name="ConnectionString">The connection string to the database.</param>
    /// <param name="ConnectionType">The database connection type.</param>
    /// <param name="Token">The cancellation token for the asynchronous operation.</param>
    /// <returns>An asynchronous enumerable of Invoice objects.</returns>
    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var TextQuery = Constants.InvoiceQuery;
        // Not itself async: it hands over the connection details, Parser as the per-row mapper and
        // the query text, and returns LegacyParser's enumerable unchanged.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TextQuery, Token);
    }
}
