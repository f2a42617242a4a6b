/*
 * Turns each task record from the API query into migration frames: the task itself, its link to a
 * matter, and its assignee link. Records come from GetItemsAsync, which hands over the injected
 * query, and go into ConvertItemAsync, which yields up to three frames per record in that fixed
 * order. Each include setting switches one kind of frame on or off. All three frames reuse the
 * record's id as text, so the link frames point back at the task frame by the same key.
 */
using Framework.Data.Custom;
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using CYNOVIA.FenviRex;
using UniversalMigrator.Common.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

[UsedImplicitly]
internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    /// <summary>
    /// Source of the records to convert; GetItemsAsync returns it unchanged as the item stream.
    /// </summary>
    public required TaskEntryApiQuery Cache { protected get; init; }
    /// <summary>
    /// Passed to IsParticipantUser to decide whether an assignee is written as a user or as a
    /// contact.
    /// </summary>
    public required UserApiCache_ByContactId ParticipantToUsers { protected get; init; }

    /// <summary>
    /// Priority passes Low and High through, and every other value, including unknown ones, becomes
    /// Normal. A null name becomes an empty subject rather than null.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext)
    {
        // Text form of the record id. It is the key of every frame below and also the task
        // reference in both link frames.
        var Id = $"{Input.Id}";

        // The stage is Complete only when the status text equals Complete; any other status,
        // including an unrecognised one, maps to Incomplete.
        if (Include_TaskEntry.IsEnabled())
            yield return new Frame<TaskEntryPacket>
                         {
                             Original =
                             {
                                 Id = Id,
                                 Stage = Input.Status.AsText().Equals(TaskEntryJsonStatus.Complete) ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Incomplete,
                                 Subject = Input.Name ?? string.Empty,
                                 Description = TextMember.FromText(Input.Description),
                                 Completed = { At = Input.CompletedTimestamp },
                                 Due = { At = Input.DueTimestamp },
                                 Priority = Input.Priority switch
                                            {
                                                TaskPriority.Low      => TaskEntryPacketPriority.Low,
                                                TaskPriority.High     => TaskEntryPacketPriority.High,
                                                _                     => TaskEntryPacketPriority.Normal,
                                            },
                                 Created = { At = Input.CreatedTimestamp },
                                 Updated = { At = Input.ModifiedTimestamp }
                             },
                             Source =
                             {
                                 Content = Serialize(Input)
                             }
                         }.Create();

        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            // String interpolation turns a missing Links or Action into an empty string instead of
            // throwing, so the matter id is never null here.
            var Link_Action = $"{Input.Links?.Action}";

            yield return new Frame<TaskEntryRelatedEntityPacket>
                         {
                             Original =
                             {
                                 Id = Id,
                                 TaskEntry = { Id = Id },
                                 RelatedTo = PolymorphicIds.From(Link_Action, MigrationDbContextTables.MatterPacket)
                             }
                         }.CreateIfValid();
        }

        {
            var participantId = $"{Input.Links?.Assignee}";
            // Assignees are treated as contacts unless the user lookup below says otherwise.
            var participantType = MigrationDbContextTables.ContactPacket;
            
            // The null-conditional passes null when Links is missing, while participantId above
            // already holds an empty string for that case.
            if(IsParticipantUser(ParticipantToUsers, Input.Links?.Assignee))
            {
                participantType = MigrationDbContextTables.UserPacket;
            }

            {
                // Skip when neither assignment kind is configured for this participant type
                if (!Include_TaskEntryAssignedToUser.Includes_Child(participantType) && !Include_TaskEntryAssignedToContact.Includes_Child(participantType))
                    yield break;

                {
                    // Reached when at least one of the two assignment includes accepts the chosen
                    // type. The yield break above drops only this frame, because it is the
                    // record's last.
                    yield return new Frame<TaskEntryAssignedToEntityPacket>
                                 {
                                     Original =
                                     {
                                         Id = Id,
                                         TaskEntry = { Id = Id },
                                         AssignedTo = PolymorphicIds.From(participantId, participantType)
                                     }
                                 }.CreateIfValid();

                }
            }
        }
    }

    /// <summary>
    /// Hands back the injected query unchanged as the stream of records to convert.
    /// </summary>
    protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
