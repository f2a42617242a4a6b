/*
 * Maps each activity tag from the cached API query to a single ActivityTagPacket frame, or to none
 * when activity tags are switched off. GetItemsAsync supplies the query itself as the item
 * sequence, and ConvertItemAsync maps one item at a time.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class ActivityTagAgent : Agent<ActivityTagJson, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }

    public required ActivityTagApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTagJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var id = Input.Id ?? string.Empty;

        // When this include switch is off, the iterator ends without yielding, so the item
        // produces no packet at all.
        if (Include_ActivityTag.IsEnabled())
        {
            var status = GetPacketStatus(Input, Input.IsActive);
            // Original = { ... } is a nested object initializer, so it sets properties on the
            // Original object the frame already holds instead of creating a new one.
            // ActivityTagCategory must likewise already exist. Missing JSON strings become empty
            // strings.
            Frame<ActivityTagPacket> frame = new()
            {
                Original = {
                    Status = status,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode ?? string.Empty,
                    Subject = Input.Subject ?? string.Empty,
                    Description = Input.Description ?? string.Empty,
                    ActivityTagCategory = { Id = Input.ActivityTagCategoryId ?? string.Empty},
                    }
                };

            // The serialized input JSON is stored as the frame's source content alongside the
            // mapped fields.
            frame.Source.Content = Serialize(Input);
            frame.Source.View_Url = GetViewUrl(Input);

            Frame<ActivityTagPacket> result = frame.WithMeta(Input).Create();

            yield return result;
        }
    }

    protected override IAsyncEnumerable<ActivityTagJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
