/*
 * Turns each task entry from the injected query into up to four packets: the task itself, its
 * assignment to a user, and links to a related contact and a related matter. Each kind is gated by
 * its own include switch. All packets share the id derived from the task's API id. The task and
 * assignment packets use that id directly. Related-entity packets combine it with the target's
 * type and id, so one task can produce a contact link and a matter link with distinct ids.
 * GetItemsAsync simply hands the query over as the item source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class TaskEntryAgent
: Agent<TaskEntryJson, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry
            { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser
            { protected get; init; }
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact
            { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter
            { protected get; init; }
    public required TaskEntryApiQuery Cache
            { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        string id = AgentHelpers.GetTaskEntryId(Input.Id);

        if (Include_TaskEntry.IsEnabled())
        {
            PacketStatus status = AgentHelpers.GetPacketStatus(Input);
            // Only a Done status maps to Completed; every other status value, whatever it is,
            // yields Incomplete.
            TaskEntryPacketStage stage = (Input.Status == TaskEntryJsonStatus.Done) ? TaskEntryPacketStage.Completed
                                                                                         : TaskEntryPacketStage.Incomplete;
            var packet = new Frame<TaskEntryPacket>
                    {
                        Original = { Status = status,
                                     Id = id,
                                     Stage = stage,
                                     Subject = Input.Name ?? Utilities.NotSet,
                                     Description = Input.Note.FromHtmlOrText(),
                                     Due = {At = Input.DueDate },
                                     Completed = {At = Input.CompletedDate,
                                                       By = PolymorphicIds.FromUser(AgentHelpers.GetUserId(Input.CompletedByUser?.Id))}},
                        Source = { Content = Serialize(Input),
                                     View_Url = GetViewUrl(Input)},
                    };
            yield return AgentHelpers.WithMeta(packet, Input).Create();
        }

        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            (string assigned_id, string assigned_type) = new[] {(AgentHelpers.GetUserId(Input.AssignedToUser?.Id), MigrationDbContextTables.UserPacket)}
                                                                                                         .FirstValidOrBlank();
            var packet = new Frame<TaskEntryAssignedToEntityPacket>
                    {
                        Original = { Id = id,
                                     TaskEntry = { Id = id},
                                     AssignedTo = PolymorphicIds.From(assigned_id, assigned_type)}
                    };
            // Unlike the task packet, this one goes through CreateIfValid and gets no metadata
            // attached.
            yield return packet.CreateIfValid();
        }

        // The contact and matter pairs are filtered by AllValid, so a task missing one or both
        // links yields fewer related packets.
        foreach ((string id2, string packetType)
                in new[] {(AgentHelpers.GetContactId(Input.Contact?.Id),    MigrationDbContextTables.ContactPacket),
                          (AgentHelpers.GetMatterId(Input.Matter?.Id),      MigrationDbContextTables.MatterPacket)}
                  .AllValid())
        {
            // Both switches are asked about the current packet type, and the link is emitted if
            // either of them includes it as a child.
            if (Include_TaskEntryRelatedContact.Includes_Child(packetType)
            || Include_TaskEntryRelatedMatter.Includes_Child(packetType))
            {
                var packet = new Frame<TaskEntryRelatedEntityPacket>
                            {
                                Original = { Id = Frame.AggregateId(id, packetType, id2),
                                             TaskEntry = { Id = id },
                                             RelatedTo = PolymorphicIds.From(id2, packetType)}
                            };
                yield return packet.CreateIfValid();
            }
        }
    }
    protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
