/*
 * Maps each activity tag category from the cached API query to one ActivityTagCategoryPacket frame
 * when categories are included. Unlike the activity tag agent, it sets no view URL. GetItemsAsync
 * returns the query as the items to convert.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class ActivityTagCategoryAgent : Agent<ActivityTagCategoryJson, Include_Any>
{
    public required Include_ActivityTagCategory Include_ActivityTagCategory { protected get; init; }

    public required ActivityTagCategoryApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTagCategoryJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var id = Input.Id ?? string.Empty;

        // If Include_ActivityTagCategory is disabled, nothing is yielded and the category is
        // skipped.
        if (Include_ActivityTagCategory.IsEnabled())
        {
            // The item's IsActive value is passed along with the item, so the status can reflect
            // whether the category is active.
            var status = GetPacketStatus(Input, Input.IsActive);
            // The nested initializer fills the existing Original object. Null Id, Subject or
            // Description become empty strings.
            Frame<ActivityTagCategoryPacket> frame = new()
            {
                Original = {
                    Status = status,
                    Id = id,
                    Subject = Input.Subject ?? string.Empty,
                    Description = Input.Description ?? string.Empty,
                    }
                };

            // The serialized input JSON becomes the frame's source content.
            frame.Source.Content = Serialize(Input);

            Frame<ActivityTagCategoryPacket> result = frame.WithMeta(Input).Create();

            yield return result;
        }
    }

    protected override IAsyncEnumerable<ActivityTagCategoryJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
