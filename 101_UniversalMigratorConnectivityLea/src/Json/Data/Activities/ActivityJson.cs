/*
 * Describes one activity row as read from JSON with System.Text.Json. Each property is bound to a
 * JSON key spelled exactly like the property, and every property is required, so JsonSerializer
 * rejects input that lacks any of the keys. The record derives from JsonRecord and only extends
 * its debugger display: the fee identifier goes in the id part, and the memo and custom
 * description go in the data part.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

// ReSharper disable InconsistentNaming
public record ActivityJson : JsonRecord
{
    /// <summary>
    /// Using nameof ties each JSON key to its property name, so renaming a property also renames
    /// the key it reads and writes. The keys keep their source casing, which is why the naming
    /// inspection is switched off around the record.
    /// </summary>
    [JsonPropertyName(nameof(TransactionDate))]
    required public DateTimeOffset TransactionDate { get; init; }
    
    /// <summary>
    /// For nullable members such as this one, required still demands that the key be present, but
    /// its value may be JSON null.
    /// </summary>
    [JsonPropertyName(nameof(BillingDescription))]
    required public string? BillingDescription { get; init; }
    
    [JsonPropertyName(nameof(FeeHoursQuantity))]
    required public decimal FeeHoursQuantity { get; init; }
    
    [JsonPropertyName(nameof(FeeGUID))]
    required public string FeeGUID { get; init; }
    
    /// <summary>
    /// Coded values like this mode are kept as raw numbers, and nothing here maps them to meanings.
    /// </summary>
    [JsonPropertyName(nameof(BillingMode))]
    required public long BillingMode { get; init; }
    
    [JsonPropertyName(nameof(InvoiceItemGUID))]
    required public string? InvoiceItemGUID { get; init; }
    
    [JsonPropertyName(nameof(TransactionNumber))]
    required public string TransactionNumber { get; init; }
    
    [JsonPropertyName(nameof(TotalIncTax))]
    required public decimal TotalIncTax { get; init; }
    
    [JsonPropertyName(nameof(TotalExTax))]
    required public decimal TotalExTax { get; init; }
    
    [JsonPropertyName(nameof(Deleted))]
    required public bool Deleted { get; init; }
    
    [JsonPropertyName(nameof(RowVers))]
    required public long RowVers { get; init; }
    
    [JsonPropertyName(nameof(WorkDoneByStaffGUID))]
    required public string WorkDoneByStaffGUID { get; init; }
    
    [JsonPropertyName(nameof(Timed))]
    required public bool Timed { get; init; }
    
    /// <summary>
    /// The deletion date stays a string, so its text passes through without date parsing, unlike
    /// TransactionDate, which must parse as a DateTimeOffset.
    /// </summary>
    [JsonPropertyName(nameof(DeletedDate))]
    required public string? DeletedDate { get; init; }
    
    [JsonPropertyName(nameof(TaskCodeGUID))]
    required public string? TaskCodeGUID { get; init; }
    
    [JsonPropertyName(nameof(FileNumberString))]
    required public string FileNumberString { get; init; }
    
    [JsonPropertyName(nameof(MatterGUID))]
    required public string MatterGUID { get; init; }
    
    [JsonPropertyName(nameof(Count))]
    required public long Count { get; init; }
    
    [JsonPropertyName(nameof(TotalTax))]
    required public decimal TotalTax { get; init; }
    
    [JsonPropertyName(nameof(InclusiveTax))]
    required public bool InclusiveTax { get; init; }
    
    [JsonPropertyName(nameof(TaxCodeId))]
    required public string? TaxCodeId { get; init; }
    
    [JsonPropertyName(nameof(Memo))]
    required public string? Memo { get; init; }
    
    [JsonPropertyName(nameof(CalculationMode))]
    required public long CalculationMode { get; init; }
    
    [JsonPropertyName(nameof(FeesCreatedByStaffId))]
    required public string? FeesCreatedByStaffId { get; init; }
    
    [JsonPropertyName(nameof(AttributeFeesToStaffId))]
    required public string? AttributeFeesToStaffId { get; init; }
    
    [JsonPropertyName(nameof(ExternalURL))]
    required public string? ExternalURL { get; init; }
    
    /// <summary>
    /// Typed as object, this value deserializes by default into a JsonElement holding whatever JSON
    /// was given, so callers must inspect it themselves. IsAutoTime below works the same way.
    /// </summary>
    [JsonPropertyName(nameof(ExternalJSON))]
    required public object? ExternalJSON { get; init; }
    
    [JsonPropertyName(nameof(WorkDoneByStaffInitials))]
    required public string? WorkDoneByStaffInitials { get; init; }
    
    [JsonPropertyName(nameof(FunctionGroupId))]
    required public string? FunctionGroupId { get; init; }
    
    [JsonPropertyName(nameof(ClientName))]
    required public string ClientName { get; init; }
    
    [JsonPropertyName(nameof(CustomDescription))]
    required public string? CustomDescription { get; init; }
    
    [JsonPropertyName(nameof(IsAutoTime))]
    required public object? IsAutoTime { get; init; }
    
    [JsonPropertyName(nameof(TaskCodeId))]
    required public string? TaskCodeId { get; init; }
    
    [JsonPropertyName(nameof(CreatedByStaffId))]
    required public string CreatedByStaffId { get; init; }
    
    /// <summary>
    /// Builds on the builder returned by the base record rather than replacing it, so the base's
    /// display entries are kept alongside these.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Id
            .Add(FeeGUID)
            .Data
            .Add([Memo, CustomDescription]);
}
// ReSharper restore InconsistentNaming
