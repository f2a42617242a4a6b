/*
 * Maps each task record from the injected query into up to four packets: the task itself, a link
 * to its client contact, a link to its matter and a link to its assignee, each behind its own
 * include switch. All of them derive their ids from the task Id as text, so the links point back
 * at the task packet. The task packet also stores the serialized source record, and it is built
 * with Create, while the link packets use CreateIfValid.
 */
namespace UniversalMigrator.Extract.Bill4Time.Agents
{
    using System.Collections.Generic;
    using System.Threading;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Connectivity.Bill4Time;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Common.Bill4Time;
    using UniversalMigrator;

    internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
    {
        protected override async IAsyncEnumerable<object?> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext)
        {
            // The task id is the record Id as text and, unlike the matter note key, is not
            // combined with the client id.
            var id = $"{Input.Id}";

            if (this.Include_TaskEntry.IsEnabled())
            {
                // Deleted records are still emitted but marked Deleted, and IsComplete chooses the
                // stage. Any priority other than High or Low, including unrecognized values,
                // becomes Normal.
                var packet = new Frame<TaskEntryPacket>()
                {
                    Original =
                    {
                        Status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Present,
                        Id = id,
                        Stage = Input.IsComplete ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Active,
                        Subject = Input.Title.Coalesce(),
                        Description = TextMember.FromText(Input.Description),
                        Completed = { At = Input.CompletionDate },
                        Due = { At = Input.DueDate },
                        Priority = Input.PriorityLevel switch
                        {
                            TaskEntryJsonPriority.High => TaskEntryPacketPriority.High,
                            TaskEntryJsonPriority.Low => TaskEntryPacketPriority.Low,
                            _ => TaskEntryPacketPriority.Normal,
                        },
                        Created = { At = Input.CreationDate },
                    },
                    Source = { Content = Serialize(Input) },
                };

                var output = packet.Create();
                yield return output;
            }

            // The table name both selects the relation target and feeds the link id. For task 42,
            // the contact link aggregates from (42, contact table) and the matter link from (42,
            // matter table), so the two links do not collide.
            var relations = new (bool Enabled, string? RelatedId, string Table)[]
            {
                (Include_TaskEntryRelatedContact.IsEnabled(), ClientContactId(Input.ClientId), MigrationDbContextTables.ContactPacket),
                (Include_TaskEntryRelatedMatter.IsEnabled(), $"{Input.ProjectId}", MigrationDbContextTables.MatterPacket),
            };

            foreach (var (enabled, relatedId, table) in relations)
            {
                if (enabled)
                {
                    var packet = new Frame<TaskEntryRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(new[] { id, table }),
                            TaskEntry = { Id = id },
                            RelatedTo = PolymorphicIds.From(relatedId, table),
                        },
                    };

                    var output = packet.CreateIfValid();
                    yield return output;
                }
            }

            // The assignee link reuses the bare task id as its own Id, unlike the related-entity
            // links, which append the table name.
            if (Include_TaskEntryAssignedToUser.IsEnabled())
            {
                var packet = new Frame<TaskEntryAssignedToEntityPacket>()
                {
                    Original =
                    {
                        Id = id,
                        TaskEntry = { Id = id },
                        AssignedTo = PolymorphicIds.FromUser($"{Input.Assignee}"),
                    },
                };

                var output = packet.CreateIfValid();
                yield return output;
            }

            yield break;
        }

        protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }

        public required UniversalMigrator.Agents.Include_TaskEntry Include_TaskEntry { protected get; init; }
        public required UniversalMigrator.Agents.Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
        public required UniversalMigrator.Agents.Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
        public required UniversalMigrator.Agents.Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
        public required TaskEntryApiQuery Cache { protected get; init; }
    }
}
