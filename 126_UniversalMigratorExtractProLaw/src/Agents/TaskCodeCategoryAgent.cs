/*
 * Converts one legacy task code category into an activity-tag category frame carrying its mapped
 * id and description, yielding nothing when the category include option is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using IFrameValue = object;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class TaskCodeCategoryAgent :
    Agent<TaskCodeCategory, Include_Any>
{
    public required Include_ActivityTagCategory Include_ActivityTagCategory { protected get; init; }

    protected override async IAsyncEnumerable<IFrameValue> ConvertItemAsync(TaskCodeCategory Input,
        QueryExtractorInputContext InputContext)
    {
        // The id comes from the same GetTaskCodeCategoryId helper that the task code agent uses
        // for its category reference.
        var taskCodeCategoryId = GetTaskCodeCategoryId(Input.Id);

        if (Include_ActivityTagCategory.IsEnabled())
            yield return new Frame<ActivityTagCategoryPacket>
            {
                Original =
                {
                    Id = taskCodeCategoryId,
                    Description = Input.Description
                }
            }.Create();
    }
}
