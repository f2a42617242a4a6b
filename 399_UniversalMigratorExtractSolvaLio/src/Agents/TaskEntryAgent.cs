/*
 * Turns each legacy TaskEntry into up to three packets, each behind its own include switch: the
 * task itself, its link to a matter, and its assignment to a user. The link and assignment packets
 * reuse the task's Id as their own Id and as their TaskEntry reference. They are emitted through
 * CreateIfValid rather than Create.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SolvaLio.Agents;

class TaskEntryAgent : Agent<TaskEntry, Include_Any> {
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

    protected override async IAsyncEnumerable<object>
        ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext) {
        if (Include_TaskEntry.IsEnabled()) {
            // Maps the numeric priority onto three levels. Values below 3, including zero or
            // negatives, become Low; exactly 3 becomes Medium; anything above 3 becomes High. For
            // example, 2 gives Low and 5 gives High.
            TaskEntryPacketPriority Priority = Input.Priority switch {
                < 3 => TaskEntryPacketPriority.Low,
                3 => TaskEntryPacketPriority.Medium,
                _ => TaskEntryPacketPriority.High,
            };

            var Output = new Frame<TaskEntryPacket>();

            // basic details
            Output.Original.Id = Input.Id;
            // Only the IsComplete flag decides the stage; Completed_At is copied on its own and is
            // not consulted here.
            Output.Original.Stage = Input.IsComplete ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Pending;
            Output.Original.Subject = Input.Subject;
            // The description is wrapped through TextMember.FromText, while Subject is copied as a
            // plain value.
            Output.Original.Description = TextMember.FromText(Input.Description);
            Output.Original.Completed.At = Input.Completed_At;
            Output.Original.Due.At = Input.Due_At;
            Output.Original.Priority = Priority;
            // modification metadata
            Output.Original.Created.At = Input.Created_At;

            yield return Output.Create();
        }

        if (Include_TaskEntryRelatedMatter.IsEnabled()) {
            // Because the task Id is both this packet's Id and its TaskEntry reference, each task
            // yields at most one matter link, pointing at the matter packet table.
            yield return new Frame<TaskEntryRelatedEntityPacket>() {
                Original = {
                    Id = Input.Id,
                    TaskEntry = { Id = Input.Id },
                    RelatedTo = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                },
            }.CreateIfValid();
        }

        if (Include_TaskEntryAssignedToUser.IsEnabled()) {
            // The assignee is built with PolymorphicIds.FromUser from the legacy UserId.
            yield return new Frame<TaskEntryAssignedToEntityPacket>() {
                Original = {
                    Id = Input.Id,
                    TaskEntry = { Id = Input.Id },
                    AssignedTo = PolymorphicIds.FromUser(Input.UserId),
                },
            }.CreateIfValid();
        }
    }
}
