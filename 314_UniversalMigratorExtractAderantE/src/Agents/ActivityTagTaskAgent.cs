/*
 * Maps each legacy task record to one activity-tag packet in the task-prefix category. Output is
 * gated by the activity-tag include, as with cost and phase tags.
 */
namespace UniversalMigrator.Extract.AderantExpert.Agents;

using Legacy = UniversalMigrator.Extract.AderantExpert.Legacy;

internal class ActivityTagTaskAgent : Agent<Legacy.ActivityTagTask, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ActivityTagTask Input, QueryExtractorInputContext InputContext)
    {
        var id = GetActivityTagTaskId(Input.ReferenceCode);
        // A disabled include yields an empty sequence for this item rather than an error.
        if (Include_ActivityTag.IsEnabled())
        {
            // IsActive selects Active or Inactive, so inactive tasks are still migrated, with
            // their original update time carried over.
            var add = new Frame<ActivityTagPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    ActivityTagCategory = { Id = GetActivityTagTaskId_Prefix },
                    Updated = { At = Input.Updated_At },
                }
            };

            yield return add.Create();
        }
    }
}
