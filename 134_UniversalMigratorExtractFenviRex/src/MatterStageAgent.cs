/*
 * Feeds matter stage records from a cached query through the base Agent into packet frames.
 * GetItemsAsync returns the Cache sequence itself, and ConvertItemAsync yields one frame per
 * record when the matter stage include flag is on, or nothing when it is off.
 */
using CYNOVIA.FenviRex;
using MimeKit;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.FenviRex.Agents;


internal class MatterStageAgent : Agent<MatterStageJson, Include_Any>
{
    public required Include_MatterStage Include_MatterStage
    {
        protected get; init;
    }

    public required MatterStageApiQuery Cache
    {
        protected get; init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterStageJson Input,
        QueryExtractorInputContext InputContext)
    {
        // A missing Id is stored as an empty string rather than null.
        string Id = Input.Id ?? string.Empty;

        if (FlagOptions.IsEnabled(Include_MatterStage, false))
        {
            Frame<MatterStagePacket> Categories = new()
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.StepName ?? string.Empty,
                    Description = Input.Description ?? string.Empty,
                    ParentPracticeArea = { Id = Input.Links?.ActionType ?? string.Empty },
                    Created = { At = Input.CreatedTimestamp },
                    Updated = { At = Input.ModifiedTimestamp },
                },
            };

            // The whole record, serialized, is kept as source content beside the mapped fields.
            Categories.Source.Content = Serialize(Input);
            yield return Categories.Create();
        }
    }

    protected override IAsyncEnumerable<MatterStageJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
