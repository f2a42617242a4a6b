/*
 * Converts each legacy standard task category row into one category frame, carrying its Id as text
 * and its Subject, when the category include switch is enabled.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.TelteFen.Agents;

using Legacy;
using Storage;

internal class TaskEntryStandardCategoryAgent : Agent<TaskEntryStandardCategory, Include_Any>
{
    public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryStandardCategory Input, QueryExtractorInputContext InputContext)
    {
        if (Include_TaskEntryCategory.IsEnabled())
        {
            // The Id is turned into text to match the category key that task entries set from
            // CategoryId.
            var Id = $"{Input.Id}";


            yield return new Frame<TaskEntryCategoryPacket>
            {
                Original = {
                    Id                     = $"{Id}",
                    Subject = Input.Subject,
                },
            }.Create();
        }
    }
}
