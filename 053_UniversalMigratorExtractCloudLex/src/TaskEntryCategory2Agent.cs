/*
 * Turns each cached task category row into a level-two task entry category packet that points to
 * its level-one parent, but only while the task entry category include is enabled. The cache is
 * the item stream, and ConvertItemAsync yields at most one frame per row.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents;

internal class TaskEntryCategory2Agent : Agent<ConfigurationJsonTaskCategory, Include_Any>
{
    public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }
    public required TaskEntryCategory2ApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ConfigurationJsonTaskCategory Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        if (Include_TaskEntryCategory.IsEnabled())
        {
            // The parent Id is built with GetTaskEntryCategory1Id from TaskCategory1_Id, the same
            // call TaskEntryCategory1Agent uses for its own Id, so the child refers to the packet
            // that agent emits for the matching level-one category.
            Frame<TaskEntryCategoryPacket> Task_Entry_Category = new Frame<TaskEntryCategoryPacket>()
            {
                Original =
                {
                    Id = GetTaskEntryCategory2Id(Input.TaskCategory2_Id),
                    Subject = Input.TaskCategory2_Name ?? string.Empty,
                    ParentTaskEntryCategory =
                    {
                        Id = GetTaskEntryCategory1Id(Input.TaskCategory1_Id),
                    },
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

    /// <summary>
    /// The cache itself is returned as the item source.
    /// </summary>
    protected override IAsyncEnumerable<ConfigurationJsonTaskCategory> GetItemsAsync(CancellationToken Token) => Cache;
}
