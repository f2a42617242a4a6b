
/*
 * Turns each cached matter stage into one matter stage packet frame, or into nothing when matter
 * stage output is switched off.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using CsvHelper;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;
using JsonSerializableAttribute = System.Text.Json.Serialization.JsonSerializableAttribute;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class MatterStageAgent : Agent<MatterStage, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }

    public required MatterStageCache Cache { protected get; init; }
    /// <summary>
    /// The cache itself is the item source, so every stage it enumerates goes through the
    /// conversion below.
    /// </summary>
    protected override IAsyncEnumerable<MatterStage> GetItemsAsync(CancellationToken Token) => Cache;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStage Input, QueryExtractorInputContext InputContext)
    {
        // Interpolation gives the packet a string id, so a numeric id 7 becomes "7".
        var Id = $"{Input.Id}";

        // When the option is off the method yields nothing and the stage is dropped.
        if (Include_MatterStage.IsEnabled())
            yield return new Frame<MatterStagePacket>
            {
                Original =
                {
                    Id = Id,
                    DisplayOrder = Input.DisplayOrder,
                    Subject = Input.DisplayName,
                    Description = Input.DisplayText
                }
            }.WithMeta(TargetTimeZone, Input).Create();
    }
}
