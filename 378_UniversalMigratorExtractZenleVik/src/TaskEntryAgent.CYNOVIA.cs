/*
 * Reads task entries from Cache and converts each one into up to three kinds of packets, each
 * behind its own include flag: the task itself, a link to its matter, and one assignment per
 * distinct staff member. All of them reuse the id from GetTaskEntryId, so the related packets
 * refer back to the task packet of the same entry. A flag that is off only skips its own packets.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

    public required TaskEntryApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext)
    {
        var id = GetTaskEntryId(Input.Id);

        if (Include_TaskEntry.IsEnabled())
        {
            // Only Low and High carry over; any other value becomes Normal.
            var priority = Input.Priority switch
            {
                TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
                TaskEntryPriority.High => TaskEntryPacketPriority.High,
                _ => TaskEntryPacketPriority.Normal,
            };

            yield return new TaskEntryPacket()
            {
                Id = id,
                Stage = Input.Completed == true ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Incomplete,
                Subject = Input.Name.Coalesce(),
                Description = TextMember.FromText(Input.Description),
                Due = { At = Input.Due_Date },
                Priority = priority,
            }
            .WithContent(Input)
            .WithViewUrl(GetViewUrl(Input))
            .WithMeta(Input)
            .Create();
        }

        #region Task Entry Related Matter Packages
        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            // A task with no Case passes a null id to GetMatterId. This packet is finished with
            // CreateIfValid, not Create.
            var matterId = GetMatterId(Input.Case?.Id);
            var matterTable = MigrationDbContextTables.MatterPacket;

            yield return new TaskEntryRelatedEntityPacket()
            {
                Id = id,
                TaskEntry = { Id = id },
                RelatedTo = PolymorphicIds.From(
                    matterId,
                    matterTable
                )
            }
                .CreateIfValid();
        }
        #endregion

        #region Task Entry Assigned To User Packages
        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            // EmptyIfNull turns a missing staff list into no assignments. ToHashSet drops repeated
            // ids, so a staff member listed twice gets one packet.
            var staffIds = Input.Staff.EmptyIfNull().Select(x => x.Id).ToHashSet();

            foreach (var staffId in staffIds)
            {
                var userId = GetUserId(staffId);

                // The packet id is built from the task id and the user id, so each assignment of
                // one task gets a different id.
                yield return new TaskEntryAssignedToEntityPacket()
                {
                    Id = Frame.AggregateId(id, userId),
                    TaskEntry = { Id = id },
                    AssignedTo = PolymorphicIds.FromUser(userId)
                }
                .CreateIfValid();
            }
        }
        #endregion
    }

    protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token)
    {
        // As in the other agents, the cache is the item stream and the token goes unused.
        return Cache;
    }
}
