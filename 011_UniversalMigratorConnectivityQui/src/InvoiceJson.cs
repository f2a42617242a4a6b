/*
 * Describes an invoice as exchanged in JSON, with each property bound to its wire key by
 * JsonPropertyName, so C# names often differ from the keys (DocNumber becomes ReferenceCode,
 * TxnDate becomes Date). Links to customers, classes, terms and similar records are held as
 * RefJson values. Nullable properties stay null when their key is absent, while the non-nullable
 * enums, flags and amounts fall back to their type defaults. It builds on JsonBase and adds the
 * total to its debugger display.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record InvoiceJson : JsonBase
{
    [JsonPropertyName("ClassRef")]
    public RefJson? ClassId { get; init; }

    [JsonPropertyName("CustomerRef")]
    public RefJson? CustomerId { get; init; }

    [JsonPropertyName("CurrencyRef")]
    public RefJson? CurrencyId { get; init; }

    [JsonPropertyName("DepartmentRef")]
    public RefJson? DepartmentId { get; init; }

    [JsonPropertyName("DepositToAccountRef")]
    public RefJson? DepositToAccountId { get; init; }

    [JsonPropertyName("ProjectRef")]
    public RefJson? ProjectId { get; init; }

    [JsonPropertyName("RecurDataRef")]
    public RefJson? RecurDataId { get; init; }

    [JsonPropertyName("SalesTermRef")]
    public RefJson? SalesTermId { get; init; }

    [JsonPropertyName("ShipMethodRef")]
    public RefJson? ShipMethodId { get; init; }

    [JsonPropertyName("TaxExemptionRef")]
    public RefJson? TaxExemptionId { get; init; }

    /// <summary>
    /// A nullable array keeps an absent CustomField key (null) distinct from an empty list; Line
    /// and LinkedTxn below work the same way.
    /// </summary>
    [JsonPropertyName("CustomField")]
    public ImmutableArray<CustomFieldValueJson>? CustomFieldValues { get; init; }

    /// <summary>
    /// The wire value passes through ValueJsonToStringConverter, so the record exposes it as a
    /// plain string.
    /// </summary>
    [JsonConverter(typeof(ValueJsonToStringConverter))]
    [JsonPropertyName("CustomerMemo")]
    public string? CustomerMemo { get; init; }

    [JsonPropertyName("ShipFromAddr")]
    public PostalAddressJson? Address_ShipFrom { get; init; }

    [JsonPropertyName("ShipAddr")]
    public PostalAddressJson? Address_ShipTo { get; init; }

    [JsonPropertyName("BillAddr")]
    public PostalAddressJson? Address_BillTo { get; init; }

    [JsonPropertyName("DocNumber")]
    public string? ReferenceCode { get; init; }

    /// <summary>
    /// All three bill email fields share EmailAddressJsonToStringConverter and surface as strings.
    /// </summary>
    [JsonConverter(typeof(EmailAddressJsonToStringConverter))]
    [JsonPropertyName("BillEmail")]
    public string? Email_To { get; init; }

    [JsonConverter(typeof(EmailAddressJsonToStringConverter))]
    [JsonPropertyName("BillEmailCc")]
    public string? Email_Cc { get; init; }

    [JsonConverter(typeof(EmailAddressJsonToStringConverter))]
    [JsonPropertyName("BillEmailBcc")]
    public string? Email_Bcc { get; init; }

    /// <summary>
    /// Not nullable, so a missing EmailStatus key leaves the enum at its default value; PrintStatus
    /// behaves the same.
    /// </summary>
    [JsonPropertyName("EmailStatus")]
    public EmailStatus Email_Status { get; init; }

    [JsonPropertyName("TxnDate")]
    public DateOnly? Date { get; init; }

    [JsonPropertyName("ShipDate")]
    public DateOnly? Shipping_Date { get; init; }

    [JsonPropertyName("TrackingNum")]
    public string? Shipping_TrackingNumber { get; init; }

    [JsonPropertyName("PrintStatus")]
    public PrintStatus PrintStatus { get; init; }

    [JsonPropertyName("Line")]
    public ImmutableArray<LineItemJson>? LineItems { get; init; }

    [JsonPropertyName("LinkedTxn")]
    public ImmutableArray<TransactionRefJson>? LinkedTransactions { get; init; }

    [JsonPropertyName("TxnSource")]
    public string? TransactionSource { get; init; }

    [JsonPropertyName("DueDate")]
    public DateOnly? DueDate { get; init; }

    [JsonPropertyName("PrivateNote")]
    public string? Note { get; init; }

    [JsonPropertyName("ExchangeRate")]
    public decimal? ExchangeRate { get; init; }

    /// <summary>
    /// These flags are not nullable, so a missing key reads as false; the amounts below likewise
    /// read as zero.
    /// </summary>
    [JsonPropertyName("AllowOnlineACHPayment")]
    public bool Can_Pay_Via_Ach { get; init; }

    [JsonPropertyName("AllowOnlineCreditCardPayment")]
    public bool Can_Pay_Via_CreditCard { get; init; }

    [JsonPropertyName("ApplyTaxAfterDiscount")]
    public bool ApplyTaxAfterDiscount { get; init; }

    /// <summary>
    /// Balance is read from the HomeBalance key, not from a key named Balance.
    /// </summary>
    [JsonPropertyName("HomeBalance")]
    public decimal Balance { get; init; }

    [JsonPropertyName("TotalAmt")]
    public decimal Total { get; init; }

    [JsonPropertyName("InvoiceLink")]
    public string? Url { get; init; }

    /// <summary>
    /// Appends Total after whatever the base record puts into the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.Add(Total);
}
