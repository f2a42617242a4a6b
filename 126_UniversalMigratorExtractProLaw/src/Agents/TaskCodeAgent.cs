/*
 * Converts one legacy task code record into an activity-tag frame carrying its mapped id,
 * reference code, description and category link. The frame is yielded only when the activity-tag
 * include option is enabled; otherwise this record produces no output.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using IFrameValue = object;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class TaskCodeAgent :
    Agent<TaskCode, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }

    protected override async IAsyncEnumerable<IFrameValue> ConvertItemAsync(TaskCode Input,
        QueryExtractorInputContext InputContext)
    {
        var taskCodeId = GetTaskCodeId(Input.Id);

        // The category link uses GetTaskCodeCategoryId on the record's category id, the same
        // helper the category agent applies to its own id, so tag and category ids come from one
        // mapping.
        if (Include_ActivityTag.IsEnabled())
            yield return new Frame<ActivityTagPacket>
            {
                Original =
                {
                    Id = taskCodeId,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,
                    ActivityTagCategory = { Id = GetTaskCodeCategoryId(Input.TaskCodeCategoryId) }
                }
            }.Create();
    }
}
