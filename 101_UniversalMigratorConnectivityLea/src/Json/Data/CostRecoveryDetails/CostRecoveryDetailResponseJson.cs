/*
 * Wraps a single cost recovery entry as the CostRecovery property of a response.
 */
using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails
{
    public record CostRecoveryDetailResponseJson
        : JsonRecord
    {
        public CostRecoveryDetailJson CostRecovery { get; init; }
    }
}
