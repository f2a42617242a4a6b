/*
 * Turns each task record read from the cache query into up to four kinds of packets, and each kind
 * is gated by its own include option. The kinds are the task's category membership, the task
 * itself, one assignment per listed user, and a link to the module record the task belongs to. All
 * of them key off one task id derived from the record's Uuid, so packets from the same record
 * refer to each other by that id. Records come from the Cache query that GetItemsAsync hands back.
 */
using System.Data.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LegalServer.Agents;

/// <summary>
/// Agent for extracting tasks.
/// </summary>
internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
    /// <summary>
    /// The include option agent for the TaskEntryCategoryParticipatingTaskEntry.
    /// </summary>
    public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }

    /// <summary>
    /// The include option agent for the TaskEntry.
    /// </summary>
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }

    /// <summary>
    /// The include option agent for the TaskEntryAssignedToUser.
    /// </summary>
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

    /// <summary>
    /// The include option agent for the TaskEntryRelatedContact.
    /// </summary>
    public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }

    /// <summary>
    /// The include option agent for the TaskEntryRelatedMatter.
    /// </summary>
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

    #pragma warning disable IDE1006
    /// <summary>
    /// The cache API query for the TaskEntry.
    /// </summary>
    public required TaskEntryApiQuery Cache { protected get; init; }
    #pragma warning restore IDE1006

    /// <summary>
    /// Yields packets lazily in a fixed order: category membership, task, assignments, then related
    /// module.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, AgentContext InputContext)
    {
        // This id is reused as the Id of the membership, task and related packets and is part of
        // every assignment id.
        string TaskEntryId = GetTaskEntryId(Input.Uuid);
        // Serves as the participant Type in the membership packet, marking the participant as a
        // task.
        string ItemPacketName = MigrationDbContextTables.TaskEntryPacket;
        (string ModuleId, string ModulePacketName) = GetModuleId(Input.Module);

        // When Task_Type is null, GetTaskEntryCategoryId receives null instead of a lookup Uuid.
        if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
        {
            // Built with CreateIfValid, whereas the other packets in this method use Create.
            Frame<TaskEntryCategoryParticipatingEntityPacket> TaskEntryCategoryParticipatingTaskEntry = new Frame<TaskEntryCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = TaskEntryId,
                    TaskEntryCategory = { Id = GetTaskEntryCategoryId(Input.Task_Type?.Lookup_Value_Uuid) },
                    Participant = { Type = ItemPacketName, Id = TaskEntryId }
                }
            }.CreateIfValid();

            yield return TaskEntryCategoryParticipatingTaskEntry;
        }

        // Active and Completed map to separate fields, so an inactive task gets Archived status
        // while its Stage follows the Completed flag.
        if (Include_TaskEntry.IsEnabled())
        {
            (string AddedById, string AddedByPacketName) = PolymorphicIds.FirstValidOrBlank((GetUserId(Input.Created_By?.Uuid), MigrationDbContextTables.UserPacket));
            (string CompletedById, string CompletedByPacketName) = PolymorphicIds.FirstValidOrBlank((GetUserId(Input.Completed_By?.Uuid), MigrationDbContextTables.UserPacket));

            // Created.At goes through WithOffset(null), while Due and Completed go through
            // WithTimeZone. DisplayOrder copies the source's numeric Id, and a null Title becomes
            // an empty Subject.
            Frame<TaskEntryPacket> TaskEntryPacket = new Frame<TaskEntryPacket>()
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Active : PacketStatus.Archived,
                    Id = TaskEntryId,
                    Stage = Input.Completed ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Incomplete,
                    DisplayOrder = Input.Id,
                    Subject = Input.Title ?? string.Empty,
                    Due = { At = Input.Due_Date.WithTimeZone() },
                    IsPrivate = Input.Private,
                    Completed =
                    {
                        At = Input.Completed_Date.WithTimeZone(),
                        By = PolymorphicIds.From(CompletedById, CompletedByPacketName)
                    },
                    Created =
                    {
                        At = Input.Created_Date.WithOffset(null),
                        By = PolymorphicIds.From(AddedById, AddedByPacketName)
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();

            yield return TaskEntryPacket;
        }

        // The foreach is the whole body of this if. A null Users list is treated as empty, so no
        // assignment packets are produced.
        if (Include_TaskEntryAssignedToUser.IsEnabled())
            foreach (UserReferenceJson User in Input.Users.EmptyIfNull())
            {
                (string UserId, string UserPacketId) = PolymorphicIds.FirstValidOrBlank((GetUserId(User.Uuid), MigrationDbContextTables.UserPacket));

                // The assignment id combines task and user ids, so for task T and user U it is
                // AggregateId(T, U).
                Frame<TaskEntryAssignedToEntityPacket> TaskEntryAssignedEntityPacket = new Frame<TaskEntryAssignedToEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(TaskEntryId, UserId),
                        TaskEntry = { Id = TaskEntryId },
                        AssignedTo = PolymorphicIds.From(UserId, UserPacketId)
                    }
                }.Create();

                yield return TaskEntryAssignedEntityPacket;
            }

        // Gated by Includes_Child on the module's packet name rather than IsEnabled, so the link
        // is produced only when that packet name is an included child of the contact or matter
        // option. Either option matching is enough.
        if (Include_TaskEntryRelatedContact.Includes_Child(ModulePacketName) ||
            Include_TaskEntryRelatedMatter.Includes_Child(ModulePacketName))
        {
            // Its Id is the task id itself, so each task yields at most one related packet.
            Frame<TaskEntryRelatedEntityPacket> TaskEntryRelatedEntityPacket = new Frame<TaskEntryRelatedEntityPacket>()
            {
                Original =
                {
                    Id = TaskEntryId,
                    TaskEntry = { Id = TaskEntryId },
                    RelatedTo = PolymorphicIds.From(ModuleId, ModulePacketName)
                }
            }.Create();

            yield return TaskEntryRelatedEntityPacket;
        }
    }

    /// <summary>
    /// The cancellation token is not passed on; the cache query is returned as the item stream.
    /// </summary>
    protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
