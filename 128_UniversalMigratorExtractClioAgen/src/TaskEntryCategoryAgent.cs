/*
 * Extracts task types as task entry category frames. GetItemsAsync chooses the source: the
 * synchronizer's cached task types when it has an API client, otherwise the base enumeration.
 * ConvertItemAsync yields at most one frame per item, and only while the include option is
 * enabled.
 */
using UniversalMigrator.Common.Clio.Agents;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class TaskEntryCategoryAgent : Agent<TaskTypeJson,
    Include_Any>
{
    public required Include_TaskEntryCategory Include_TaskEntryCategory
        { protected get; init; }
    public required TaskTypeSynchronizer TaskTypes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        TaskTypeJson Input, QueryExtractorInputContext InputContext,
        CachedApiClient ApiClient)
    {
        var Id = $"{Input.Id}";

        if (Include_TaskEntryCategory.IsEnabled())
        {
            // A null name becomes an empty subject. The frame carries the serialized item and its
            // view URL.
            var Frame = new Frame<TaskEntryCategoryPacket>
            {
                Original = new() { Id = Id, Subject = Input.Name ?? string.Empty },
                Source =
                {
                    Content = Serialize(Input), View_Url = GetViewUrl(Input)
                }
            }
               .WithMeta(Input)
               .Create();

            yield return Frame;
        }
    }

    protected override IAsyncEnumerable<TaskTypeJson> GetItemsAsync(
        CancellationToken Token)
    {
        var Any = base.GetItemsAsync(Token);
        var ApiClient = TaskTypes.ApiClient;

        // With no client, the base enumeration is kept.
        if (ApiClient != null)
            Any = ApiClient.TaskTypes.Cache.WhereEnumerableAsync();

        return Any;
    }
}
