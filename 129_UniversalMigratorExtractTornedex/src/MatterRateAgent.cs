/*
 * Query agent over matter rate records whose conversion yields no packets for any input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class MatterRateAgent
    : QueryAgent<MatterRateJson, Include_Any>
{
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterRateJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A null Id becomes an empty string.
        var output_matter_rate_id = Input.Id ?? string.Empty;

        yield break;
    }
}
