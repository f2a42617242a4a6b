/*
 * Turns each cached task category row into a level-one task entry category packet, but only while
 * the task entry category include is enabled. GetItemsAsync hands the cache to the base agent as
 * the item stream, and ConvertItemAsync then runs once per row, yielding at most one frame.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents;

internal class TaskEntryCategory1Agent : Agent<ConfigurationJsonTaskCategory, Include_Any>
{
    public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }
    public required TaskEntryCategory1ApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ConfigurationJsonTaskCategory Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // When the include is off, the iterator yields nothing for this row, so the category is
        // skipped entirely.
        if (Include_TaskEntryCategory.IsEnabled())
        {
            // Subject falls back to an empty string when the name is null, Content holds the
            // serialized input row, and View_Url is computed from that same row.
            Frame<TaskEntryCategoryPacket> Task_Entry_Category = new Frame<TaskEntryCategoryPacket>()
            {
               Original =
               {
                   Id = GetTaskEntryCategory1Id(Input.TaskCategory1_Id),
                   Subject = Input.TaskCategory1_Name ?? string.Empty,
               },
               Source =
               {
                   Content = Serialize(Input),
                   View_Url = GetViewUrl(Input),
               },
            }.Create();

            yield return Task_Entry_Category;
            yield break;
        }
    }

    protected override IAsyncEnumerable<ConfigurationJsonTaskCategory> GetItemsAsync(CancellationToken Token) => Cache;
}
