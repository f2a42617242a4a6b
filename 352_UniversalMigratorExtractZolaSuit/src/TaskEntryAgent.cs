/*
 * Converts each task from TaskEntryApiQuery into up to three kinds of frames: the task itself, its
 * link to a matter, and one assignment per listed user. Each kind has its own include flag. Every
 * frame refers back to the task's id, so the link and assignment frames point at the task frame's
 * Id. Within one task the frames are yielded in that order.
 */
namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    public required TaskEntryApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, AgentContext InputContext)
    {
        // This text id is shared by every frame built for this task.
        string Id = $"{Input.Task_Id}";
        if (Include_TaskEntry.IsEnabled())
        {
            // Only Completed status maps to Close and only High priority maps to High. Every other
            // status is Open and every other priority Normal. Source keeps the serialized JSON and
            // the view URL of the input.
            yield return new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id = Id,
                    Stage = Input.Task_Status is TaskEntryStatus.Completed ?
                        TaskEntryPacketStage.Close : TaskEntryPacketStage.Open,
                    Subject = Input.Task_Subject ?? NA,
                    Description = TextMember.FromText(Input.Task_Description),
                    Due =
                    {
                        At = Input.Task_DueDate,
                    },
                    Priority = Input.Task_Priority is TaskEntryPriority.High ?
                        TaskEntryPacketPriority.High : TaskEntryPacketPriority.Normal,
                    Completed =
                    {
                        At = Input.Task_CompletedDate,
                        By = PolymorphicIds.FromUser($"{Input.Task_CompletedById}"),
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.Create();
        }
        // The link reuses the task id as its own Id, so a task gets at most one matter link. It
        // goes through CreateIfValid, unlike the other frames, which use Create.
        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            string RelatedToEntityId = $"{Input.Task_MatterId}";
            // The target type is fixed to the matter table, so a task is only ever related to a
            // matter.
            string RelatedToEntityTypeIdFixed = MigrationDbContextTables.MatterPacket;
            yield return new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    TaskEntry =
                    {
                        Id = Id,
                    },
                    RelatedTo = PolymorphicIds.From
                    (
                        RelatedToEntityId,
                        RelatedToEntityTypeIdFixed
                    ),
                },
            }.CreateIfValid();
        }
        if (Include_TaskEntryAssignedToUser.IsEnabled())
        {
            // EmptyIfNull lets a task with no TaskUsers list yield no assignment frames instead of
            // failing.
            foreach (var Iteration in Input.TaskUsers.EmptyIfNull())
            {
                string UserId = $"{Iteration.UserId}";
                // The Id is aggregated from the task id and the user id, so each task and user
                // pair gets its own assignment Id.
                yield return new Frame<TaskEntryAssignedToEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, UserId),
                        TaskEntry =
                        {
                            Id = Id,
                        },
                        AssignedTo = PolymorphicIds.FromUser(UserId),
                    },
                }.Create();
            }
        }
    }

    /// <summary>
    /// The query object itself is the stream of items to convert.
    /// </summary>
    protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
