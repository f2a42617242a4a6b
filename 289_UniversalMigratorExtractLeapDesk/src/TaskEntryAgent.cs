/*
 * Turns each cached matter sync group into task packets. For each task in the group it builds a
 * composite id from the matter id, the task id and an index. Depending on which include flags are
 * enabled, it then yields a task entry frame, a link from the task to its matter, and assignment
 * links to the task's owner. GetItemsAsync supplies the groups straight from the matter package
 * cache, and ConvertItemAsync yields frames lazily, one task at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// Maps LEAP TaskEntry → TaskEntryPacket.
///
/// Synthetic ID: {matterId}_{taskId}_{i}  (index-based, complex child collection).
/// Fields from TaskEntry:
///   TaskId           : xs:string
///   Subject          : xs:string
///   Status           : xs:string  — "Closed"/"Done" → Completed stage
///   Importance       : xs:string  — "High"/"1 High" → High priority
///   Due_Date         : xs:dateTime nillable
///   CompletedDate    : xs:dateTime nillable
///   Owner            : Attendee?  — UserId/StaffId
///   CreatedDate      : xs:dateTime nillable
///   LastModifiedDate : xs:dateTime nillable
/// </summary>
internal class TaskEntryAgent : Agent<Sync, Include_Any>
{
    /// <summary>
    /// Each of the three include flags is checked separately for every task, so any combination of
    /// the three packet kinds can be produced.
    /// </summary>
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    /// <summary>
    /// Returned unchanged by GetItemsAsync, so it is the only source of sync groups for this agent.
    /// </summary>
    public required MatterPackageCacheQuery Cache { protected get; init; }
    public required FirmUserCache Users { protected get; init; }
    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Sync Group,
        QueryExtractorInputContext InputContext)
    {
        // A null task list becomes empty, so no frames are yielded. Tasks are grouped by TaskId
        // and the groups are ordered by key, so tasks sharing a TaskId sit together and each is
        // paired with an index.
        var items = (Group.Tasks?.Task).EmptyIfNull().GroupBy(x => x.TaskId).OrderBy(G => G.Key).SelectMany(G => G.WithIndexes()).ToList();
        foreach (var (i, Row) in items)
        {
            // The index keeps ids distinct when a TaskId repeats. A null matter or task id is
            // replaced by the literal property name, so such rows still get an id instead of
            // failing.
            var id = Frame.AggregateId(Group.MatterId ?? nameof(Group.MatterId), Row.TaskId ?? nameof(Row.TaskId), $"{i}");

            if (FlagOptions.IsEnabled(Include_TaskEntry))
            {
                // Any status not matched here, and any importance not matched on the next line,
                // falls back to NotStarted or Normal.
                var packetStage = Row.Status.AsText().Equals("Closed", "Done") ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.NotStarted;
                var priority = Row.Importance.AsText().Equals("1 High", "High") ? TaskEntryPacketPriority.High : TaskEntryPacketPriority.Normal;
                yield return new Frame<TaskEntryPacket>
                {
                    Original = new()
                    {
                        Status = AgentHelpers.GetPacketStatus(Row),
                        Id = id,
                        Stage = packetStage,
                        Subject = Row.Subject ?? nameof(Row.Subject),
                        Completed = { At = Row.CompletedDate.Parse().AsDateTimeOffset().TryGetValue() },
                        Due =  { At = Row.Due_Date.Parse().AsDateTimeOffset().TryGetValue() },
                        Priority = priority,
                        Created = { At = Row.CreatedDate.Parse().AsDateTimeOffset().TryGetValue() },
                        Updated = { At = Row.LastModifiedDate.Parse().AsDateTimeOffset().TryGetValue() },
                    },
                    Source = { Content = Serialize(Row) }
                }.Create();
            }
            // The link reuses the task's id as its own id and points at the matter through the
            // MatterPacket table, so it relies on the matter packet being keyed by the same matter
            // id.
            if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter))
            {
                var matterId = Group.MatterId ?? nameof(Group.MatterId);
                var table = MigrationDbContextTables.MatterPacket;
                yield return new Frame<TaskEntryRelatedEntityPacket>
                {
                    Original = new()
                    {
                        Id = id,
                        TaskEntry = { Id = id },
                        RelatedTo = PolymorphicIds.From(matterId, table)
                    }
                }.CreateIfValid();
            }
            if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
            {
                // Two candidate owner ids are built, one from UserId and one from StaffId, and
                // each is turned into its own assignment frame.
                string[] ownerIds = [GetUserId(Row.Owner?.UserId), GetStaffId(Row.Owner?.StaffId)];
                foreach (var userId in ownerIds)
                {
                    // Combining the task id with the owner id keeps the two assignment frames of
                    // one task apart.
                    yield return new Frame<TaskEntryAssignedToEntityPacket>
                    {
                        Original = new()
                        {
                            Id = Frame.AggregateId(id, userId),
                            TaskEntry = { Id = id },
                            AssignedTo = PolymorphicIds.FromUser(userId)
                        }
                    }.CreateIfValid();
                }
            }
        }
    }
    /// <inheritdoc />
    protected override IAsyncEnumerable<Sync> GetItemsAsync(CancellationToken Token) => Cache;
}
