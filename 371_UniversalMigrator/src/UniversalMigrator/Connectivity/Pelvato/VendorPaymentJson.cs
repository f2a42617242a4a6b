/*
 * Holds one vendor payment row read from JSON, with Id filled from the JSON property PaymentId and
 * the sync marker taken from $sbSyncValue.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// https://docs.pelvato.com/reference/get-vendorpaymentoutput
/// </summary>
public record VendorPaymentJson : JsonRecord<string>, ISbSyncValue
{
    //Traits
    [JsonPropertyName("PaymentId")]
    public override string Id { get; init; }
    public string AccountId { get; init; }
    public string SourceAccountId { get; init; }
    public string MatterId { get; init; }
    public string PayorId { get; init; }
    public string PayeeId { get; init; }
    public string Source { get; init; }
    /// <summary>
    /// Amount is a long, so a JSON number with a fractional part, such as 12.5, fails to
    /// deserialize rather than being rounded.
    /// </summary>
    public long Amount { get; init; }
    public string Reference { get; init; }
    public string Description { get; init; }
    public string Note { get; init; }
    public string UserId { get; init; }
    public long EffectiveDate { get; init; }
    /// <summary>
    /// Reversed is non-nullable, so a missing value reads as false, while LastUpdated below stays
    /// null when absent.
    /// </summary>
    public bool Reversed { get; init; }
    public DateTimeOffset? LastUpdated { get; init; }
    
    //Properties
    [JsonPropertyName("$sbSyncValue")]
    public string? SbSyncValue { get; init; }
}
