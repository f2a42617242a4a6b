/*
 * Holds one trust cheque row read from JSON: Id is filled from the JSON property ChequeId, the
 * date and last-updated fields are nullable so absent values stay null, and $sbSyncValue carries
 * the sync marker.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// https://docs.pelvato.com/reference/get-trustcheckoutput
/// </summary>
public record TrustCheckJson : JsonRecord<string>, ISbSyncValue
{
    //Traits
    [JsonPropertyName("ChequeId")]
    public override string Id { get; init; }
    public string AccountId { get; init; }
    public string BankAccountId { get; init; }
    public long? ChequeDate { get; init; }
    public string ChequeNumber { get; init; }
    public string ChequeMemo { get; init; }
    public string TransactionId { get; init; }
    /// <summary>
    /// PaymentId is an ordinary field here, whereas VendorPaymentJson uses the same JSON name to
    /// fill Id.
    /// </summary>
    public string PaymentId { get; init; }
    public DateTimeOffset? LastUpdated { get; init; }
    
    //Properties
    [JsonPropertyName("$sbSyncValue")]
    public string? SbSyncValue { get; init; }
}
