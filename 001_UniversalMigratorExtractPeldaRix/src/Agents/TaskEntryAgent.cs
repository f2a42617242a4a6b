/*
 * Maps each legacy task entry to up to two packets: the task itself and its link to a matter. Both
 * packets use the entry's Id, formatted once before either include is checked. Each packet is
 * emitted only when its own include is enabled, and the task packet comes first.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }

    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
    {
        string Id = $"{Input.Id}";
        string MatterId = $"{Input.MatterId}";

        if (Include_TaskEntry.IsEnabled())
        {
            Frame<TaskEntryPacket> Temp = new();
            Temp.Original.Id = Id;
            // Stage depends only on whether a completion time exists; for example, a null
            // Completed_At gives Pending whatever Due_At holds.
            Temp.Original.Stage =
                (Input.Completed_At.HasValue ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Pending);
            // A null subject is replaced by a placeholder, so the packet always carries subject
            // text.
            Temp.Original.Subject = Input.Subject ?? "(no subject)";
            Temp.Original.Description = TextMember.FromText(Input.Description);
            // Completion and due times are moved into the target time zone rather than copied as
            // stored.
            Temp.Original.Completed.At = Input.Completed_At.WithTimeZone(TargetTimeZone.Value);
            Temp.Original.Due.At = Input.Due_At.WithTimeZone(TargetTimeZone.Value);
            Temp.Original.Created.At = GetCreatedAt(Input);
            Temp.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(Input));
            Temp.Original.Updated.At = GetUpdatedAt(Input);
            Temp.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(Input));

            yield return Temp.Create();
        }

        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            Frame<TaskEntryRelatedEntityPacket> Temp = new();
            // This reuses the task's Id, so the link packet and the task packet share one
            // identifier.
            Temp.Original.Id = Id;
            Temp.Original.TaskEntry.Id = Id;
            // The matter Id is paired with the matter table so the polymorphic reference states
            // which kind of entity it names.
            Temp.Original.RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket);

            yield return Temp.Create();
        }
    }
}
