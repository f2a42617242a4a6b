/*
 * Holds one invoice record as read from JSON by System.Text.Json. Each property is bound by
 * JsonPropertyName to a fixed key, so renaming a C# property does not change which key it reads.
 * Header values, amounts and nested collections all use init-only setters, so an instance cannot
 * be changed after it is read. The override at the end adds a few of these values to the debugger
 * display chain started by JsonRecord.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

/// <summary>
/// Record value equality compares the ImmutableArray and ImmutableDictionary properties as those
/// types compare themselves, which is by their underlying storage rather than element by element.
/// </summary>
public record InvoiceDetailJson()
    : JsonRecord
{
    [JsonPropertyName("TransactionNumber")]
    public string? TransactionNumber { get; init; }

    /// <summary>
    /// AutoNumber and the other non-nullable long properties stay 0 when their key is absent. Under
    /// System.Text.Json, an explicit JSON null for one of them throws a JsonException.
    /// </summary>
    [JsonPropertyName("AutoNumber")]
    public long AutoNumber { get; init; }

    [JsonPropertyName("TransactionDate")]
    public DateTimeOffset? TransactionDate { get; init; }

    [JsonPropertyName("CreatedDate")]
    public DateTimeOffset? CreatedDate { get; init; }

    [JsonPropertyName("MatterGUID")]
    public string? MatterGUID { get; init; }

    [JsonPropertyName("Deleted")]
    public long Deleted { get; init; }

    [JsonPropertyName("ReversedOrReversal")]
    public long ReversedOrReversal { get; init; }

    [JsonPropertyName("Status")]
    public long Status { get; init; }

    [JsonPropertyName("DebtorCardGUID")]
    public string? DebtorCardGUID { get; init; }

    [JsonPropertyName("BillToAddressee")]
    public string? BillToAddressee { get; init; }

    [JsonPropertyName("Memo")]
    public string? Memo { get; init; }

    [JsonPropertyName("LayoutName")]
    public string? LayoutName { get; init; }

    [JsonPropertyName("InvoiceLayoutGUID")]
    public string? InvoiceLayoutGUID { get; init; }

    [JsonPropertyName("RowVers")]
    public long RowVers { get; init; }

    /// <summary>
    /// DeletedDate and DateDue are plain strings, unlike the DateTimeOffset dates above, so their
    /// text is kept exactly as read and is not parsed or checked.
    /// </summary>
    [JsonPropertyName("DeletedDate")]
    public string? DeletedDate { get; init; }

    [JsonPropertyName("DateDue")]
    public string? DateDue { get; init; }

    [JsonPropertyName("CreatedByStaffId")]
    public string? CreatedByStaffId { get; init; }

    [JsonPropertyName("LateFeesParentInvGUID")]
    public string? LateFeesParentInvGUID { get; init; }

    /// <summary>
    /// With default System.Text.Json settings, any non-null value read into an object property
    /// arrives as a JsonElement, so readers must inspect its ValueKind.
    /// </summary>
    [JsonPropertyName("BTIRef")]
    public object? BTIRef { get; init; }

    [JsonPropertyName("BTI_Ref")]
    public object? BTI_Ref { get; init; }

    [JsonPropertyName("LABillingJson")]
    public object? LABillingJson { get; init; }

    [JsonPropertyName("LABillingStage")]
    public long? LABillingStage { get; init; }

    [JsonPropertyName("MatterBillingMode")]
    public long? MatterBillingMode { get; init; }

    [JsonPropertyName("LAExceptional")]
    public long? LAExceptional { get; init; }

    [JsonPropertyName("LACRMPSFFExceeded")]
    public long? LACRMPSFFExceeded { get; init; }

    [JsonPropertyName("ReversalDetails")]
    public string? ReversalDetails { get; init; }

    /// <summary>
    /// The decimal amounts default to 0 when their key is missing. JSON numbers are read straight
    /// into decimal without passing through double.
    /// </summary>
    [JsonPropertyName("PTFAmount")]
    public decimal PTFAmount { get; init; }

    [JsonPropertyName("TrustBalAmount")]
    public decimal TrustBalAmount { get; init; }

    [JsonPropertyName("CreditBalAmount")]
    public decimal CreditBalAmount { get; init; }

    [JsonPropertyName("Preferences")]
    public PreferencesJson? Preferences { get; init; }

    /// <summary>
    /// A nullable ImmutableArray is null both when the key is absent and when it is JSON null,
    /// which is different from an empty []. Check HasValue before iterating.
    /// </summary>
    [JsonPropertyName("OfficePaymentItems")]
    public ImmutableArray<OfficePaymentItemJson>? OfficePaymentItems { get; init; }

    /// <summary>
    /// Each element here is either null or a JsonElement.
    /// </summary>
    [JsonPropertyName("OfficeDisbJournItems")]
    public ImmutableArray<object?>? OfficeDisbJournItems { get; init; }

    [JsonPropertyName("AnticipatedDisbursements")]
    public ImmutableArray<object?>? AnticipatedDisbursements { get; init; }

    [JsonPropertyName("Fees")]
    public ImmutableArray<FeeJson>? Fees { get; init; }

    [JsonPropertyName("CostRecoveries")]
    public ImmutableArray<CostRecoveryJson>? CostRecoveries { get; init; }

    [JsonPropertyName("TaxCodes")]
    public ImmutableArray<TaxCodeJson>? TaxCodes { get; init; }

    [JsonPropertyName("Layouts")]
    public ImmutableArray<LayoutJson>? Layouts { get; init; }

    [JsonPropertyName("Receipts")]
    public ImmutableArray<ReceiptJson>? Receipts { get; init; }

    [JsonPropertyName("CreditApplications")]
    public ImmutableArray<CreditApplicationJson>? CreditApplications { get; init; }

    [JsonPropertyName("Adjustments")]
    public ImmutableArray<AdjustmentJson>? Adjustments { get; init; }

    [JsonPropertyName("TaskCodeFees")]
    public ImmutableArray<TaskCodeFeeJson>? TaskCodeFees { get; init; }

    [JsonPropertyName("TaskCodeCostRecoveries")]
    public ImmutableArray<TaskCodeCostRecoveryJson>? TaskCodeCostRecoveries { get; init; }

    /// <summary>
    /// Keys are the JSON object's property names, and any value may be null.
    /// </summary>
    [JsonPropertyName("InvoiceXMLItems")]
    public ImmutableDictionary<string, string?>? InvoiceXMLItems { get; init; }

    [JsonPropertyName("InvoiceXMLItems_Decoded")]
    public ImmutableDictionary<string, string?>? InvoiceXMLItems_Decoded { get; init; }

    [JsonPropertyName("RapidPayCountryCode")]
    public long RapidPayCountryCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder? Builder = null)
    {
        // Extends whatever the base builds from the passed Builder. It adds TransactionNumber as
        // the id, Memo as data, then CreatedDate and TransactionDate as postfixes, in that order.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(TransactionNumber)
            .Data.Add(Memo).Postfix.Add(CreatedDate).Postfix.Add(TransactionDate);
    }
}
