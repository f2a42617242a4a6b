/*
 * Holds one transaction receipt row read from JSON, with no Id mapping of its own; the sync marker
 * comes from the JSON name $sbSyncValue and, unlike the init-only fields, can be reassigned after
 * construction.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// https://docs.pelvato.com/reference/get-transactionreceiptoutput
/// </summary>
public record TransactionReceiptJson : JsonRecord<string>, ISbSyncValue
{
    //Traits
    public string AccountId { get; init; }
    public string BankAccountId { get; init; }
    public long Date { get; init; }
    public bool IsCancelled { get; init; }
    /// <summary>
    /// LastUpdated is non-nullable here, so a missing JSON value leaves it at
    /// default(DateTimeOffset).
    /// </summary>
    public DateTimeOffset LastUpdated { get; init; }
    public string ReceiptNumber { get; init; }
    public string TransactionId { get; init; }
    
    //Properties
    [JsonPropertyName("$sbSyncValue")]
    public string? SbSyncValue { get; set; }
}
