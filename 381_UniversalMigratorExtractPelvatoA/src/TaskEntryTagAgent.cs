/*
 * Converts each activity code from the cached API source into an activity tag packet, emitted only
 * when the Include_ActivityTag flag is enabled. GetItemsAsync returns the cache itself as the
 * async item stream, and ConvertItemAsync yields at most one packet per code.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class TaskEntryTagAgent : Agent<ActivityCodeBaseJson, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }
    public required Common.Pelvato.Caching.ActivityCodeApiCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityCodeBaseJson Input, QueryExtractorInputContext InputContext)
    {
        // A null id falls back to an empty string.
        String TaskEntryTagId = Input.Id ?? String.Empty;

        if (FlagOptions.IsEnabled(Include_ActivityTag))
        {
            var ActivityTagPacket =
                new Frame<ActivityTagPacket>
                {
                    Original =
                    {
                        Id = TaskEntryTagId,
                        ReferenceCode = Input.Code ?? String.Empty,
                        Subject = Input.Description ?? String.Empty,
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.Create();
            yield return ActivityTagPacket;
        }
    }
    protected override IAsyncEnumerable<ActivityCodeBaseJson> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
