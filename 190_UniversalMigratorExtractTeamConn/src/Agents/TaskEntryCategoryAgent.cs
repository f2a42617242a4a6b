/*
 * Emits a task category packet for each cached category preset whose category type is a task type.
 * The packet carries the preset's active state, display order, subject and parent category. Items
 * come straight from the preset cache, and the type cache decides which presets qualify.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class TaskEntryCategoryAgent
    : Agent<CategoryPreset, Include_Any>
{
    public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }
    public required CategoryPresetCache Cache { protected get; init; }
    public required CategoryTypePresetCache Types { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CategoryPreset Input, QueryExtractorInputContext InputContext)
    {
        var o_Id = GetCategoryPresetId(Input.Id);
        // Only presets whose category type is a task type are task categories.
        var IncludeType = IncludeCategoryPresetType_ByCategoryIdAndPresetType(Input.CategoryType_Id, Types, CategoryPresetType.Task);

        // Both conditions must hold. A preset of any other type, or a disabled include, yields
        // nothing for that input.
        if (Include_TaskEntryCategory.IsEnabled() && IncludeType)
        {
            // Inactive presets are still emitted, just with Inactive status. The parent id goes
            // through the same mapping as the preset's own id.
            var o = new Frame<TaskEntryCategoryPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = o_Id,
                    DisplayOrder = Input.DisplayOrder,
                    Subject = Input.Subject,
                    ParentTaskEntryCategory =
                    {
                        Id = GetCategoryPresetId(Input.Parent_Id),
                    },
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.WithMeta(Input, TargetTimeZone);

            yield return o.Create();
        }
    }

    /// <summary>
    /// Replaces the item source so that conversion iterates the preset cache directly.
    /// </summary>
    protected override IAsyncEnumerable<CategoryPreset> GetItemsAsync(CancellationToken Token) => Cache;
}
