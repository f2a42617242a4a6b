/*
 * Reads rows of the legacy invoices table into Invoice records. InvoiceTypes and InvoiceStatuses
 * map the type and status text to enums without regard to case. Null or unrecognised text falls
 * back to Unknown. Parser runs both helpers before it builds the record. ListAsync pairs a SELECT
 * * query with Parser through LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy;

// https://developers.docketwise.com/#invoices

/// <summary>Parses Docketwise invoice types.</summary>
internal static class InvoiceTypes
{
    public static InvoiceType Parse(string? Input)
    {
        // Upper-casing makes the match case-insensitive: "trust_request" becomes TRUST_REQUEST and
        // maps to TrustRequest. A null input stays null through ?. and reaches the discard arm,
        // giving Unknown. So does any spelling not listed, such as "trust-request".
        return Input?.ToUpperInvariant() switch
        {
            "BILL" => InvoiceType.Bill,
            "DISBURSEMENT" => InvoiceType.Disbursement,
            "TRUST_REQUEST" => InvoiceType.TrustRequest,

            _ => InvoiceType.Unknown,
        };
    }
}

/// <summary>Parses Docketwise invoice statuses.</summary>
internal static class InvoiceStatuses
{
    public static InvoiceStatus Parse(string? Input)
    {
        // Same pattern as InvoiceTypes.Parse: "Paid" maps to Paid, while null or any other text,
        // such as "partial", maps to Unknown.
        return Input?.ToUpperInvariant() switch
        {
            "PAID" => InvoiceStatus.Paid,
            "UNPAID" => InvoiceStatus.Unpaid,

            _ => InvoiceStatus.Unknown,
        };
    }
}

/// <inheritdoc/>
internal record Invoice : LegacyRecord<long>
{
    public required long? UserId { get; init; }
    public required long? ContactId { get; init; }

    // quickbooks_id

    public required string? QuickbooksId { get; init; }

    // issue_date
    // due_date

    public required DateOnly? Issue_Date { get; init; }
    /// <summary>
    /// Both dates are nullable here, unlike the non-nullable Date on ExpenseActivity.
    /// </summary>
    public required DateOnly? Due_Date { get; init; }

    // reference_code

    public required string? ReferenceCode { get; init; }

    // type

    public required InvoiceType Type { get; init; }
    public required InvoiceStatus Status { get; init; }

    public required decimal Total { get; init; }
    /// <summary>
    /// Outstanding comes from its own column and is not derived from Total.
    /// </summary>
    public required decimal Outstanding { get; init; }

    public required string? Description { get; init; }

    // Managed

    public required DateTimeOffset? Created_At { get; init; }
    /// <summary>
    /// Invoice has no deleted or discarded timestamp; Parser reads only inserted_at and updated_at.
    /// </summary>
    public required DateTimeOffset? Updated_At { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Adds Description to the Data section and Status to the Status section of the base
        // debugger display.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Status.Add(Status);
    }

    private static Invoice Parser(DataReaderParserContext Context)
    {
        // Both enums are resolved before the initializer runs. An unexpected value becomes Unknown
        // instead of throwing.
        var type = InvoiceTypes.Parse(Context.TryParseString("type"));
        var status = InvoiceStatuses.Parse(Context.TryParseString("status"));

        return new Invoice
        {
            Id = Context.Id("id"),
            UserId = Context.UserId("user_id"),
            ContactId = Context.ContactId("contact_id"),

            // primitive
            QuickbooksId = Context.TryParseString("quickbooks_id"),
            Issue_Date = Context.TryParseDateOnly("issue_date"),
            Due_Date = Context.TryParseDateOnly("due_date"),
            ReferenceCode = Context.TryParseString("reference_code"),
            Type = type,
            Status = status,
            Total = Context.TryParseDecimal("total"),
            Outstanding = Context.TryParseDecimal("outstanding"),
            Description = Context.Description("description"),

            // managed
            Created_At = Context.Created_At("inserted_at"),
            Updated_At = Context.Updated_At("updated_at"),
        };
    }

    // select

    public static IAsyncEnumerable<Invoice> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // Reads every invoice row with no filter.
        var sql = "SELECT * FROM invoices";
        return LegacyParser.ListAsync<Invoice>(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
