/*
 * Emits one matter-stage packet for each distinct, non-blank stage name found in the cached
 * matters. The name is used as both id and subject, and packets are made only when
 * Include_MatterStage is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

using Include = Include_MatterStage;
using static UniversalMigrator.Agents.FlagOptions;

internal class MatterStageAgent : Agent<string, Include_Any>
{
    public required Include Include_MatterStage { protected get; init; }
    public required MatterCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        if (IsEnabled(Include_MatterStage))
        {
            var Output = new Frame<MatterStagePacket>
            {
                Original =
                {
                    Id = Input,
                    Subject = Input,
                },
            }.Create();

            yield return Output;
        }
    }

    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        // Blank stages are dropped first. Distinct then uses default string equality, which is
        // case-sensitive, so stages that differ only in case become separate packets.
        return Cache.Values
            .Select(x => x.MatterStage)
            .WhereIsNotBlank()
            .Distinct()
            .ToAsyncEnumerable();
    }
}
