/*
 * Turns cached activity-code task records into time activity template packets. GetItemsAsync
 * streams the cache's SafeValues, and ConvertItemAsync maps each record into a frame. The frame's
 * original packet holds status, identifiers, text and rate, and its source keeps the serialized
 * record. When the time activity template include setting is disabled, records are read but
 * nothing is yielded.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;
using static UniversalMigrator.Common.CosmoLex.Agents.ActivityCodeTaskApiCache;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class TimeActivityTemplateAgent : Agent<ActivityCodeTaskJson, Include_Any>
{
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
    public required Common.CosmoLex.Agents.ActivityCodeTaskApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityCodeTaskJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing TaskId falls back to DefaultID from the statically imported cache type, as do
        // a missing code, name or description below.
        var nextID = Input.TaskId ?? DefaultID;

        if (Include_TimeActivityTemplate.IsEnabled())
        {
            var next = new Frame<TimeActivityTemplatePacket>
            {
                Original =
                {
                    Status = Input.InactiveFlag ? PacketStatus.Inactive : PacketStatus.NotMigrated,
                    Id = nextID,
                    ReferenceCode = Input.TaskCode ?? DefaultID,
                    Subject = Input.Name ?? DefaultID,
                    Description = Input.Description ?? DefaultID,
                    HourlyRate = Input.DefaultRate
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();

            yield return next;
        }
    }

    protected override IAsyncEnumerable<ActivityCodeTaskJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache.SafeValues.ToAsyncEnumerable();
    }
}
