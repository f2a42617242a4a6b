/*
 * JSON payload pairing a matter identifier with its cost recovery entries; either property stays
 * null when absent.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CaseManagement.CostRecovery;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CaseManagement;

public record CostRecoveryResponseJson : JsonRecord
{
    [JsonPropertyName("matterId")]
    public string? MatterId { get; init; }

    [JsonPropertyName("costRecoveryList")]
    public ImmutableArray<CostRecoveryJson>? CostRecoveryList { get; init; }
}
