/*
 * Emits matter stage picklist options as stage packets, taking them from the stage cache and
 * copying each option's code and subject.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

internal class MatterStageAgent : Agent<MatterStagePicklistOption, Include_MatterStage>
{
    public required MatterStageCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterStagePicklistOption Input,
        QueryExtractorInputContext InputContext)
    {
        // The option id is used as text directly, without the Frame.AggregateId scoping that the
        // note agent applies.
        var id = $"{Input.Id}";

        yield return new MatterStagePacket()
        {
            Id = id,
            ReferenceCode = Input.Code,
            Subject = Input.Subject,

        }.Create();
    }

    /// <summary>
    /// The agent enumerates the cache itself as its asynchronous sequence of options, replacing the
    /// default item source.
    /// </summary>
    protected override IAsyncEnumerable<MatterStagePicklistOption> GetItemsAsync(System.Threading.CancellationToken Token)
        => Cache;
}
