/*
 * Converts each task record from the Cache query into up to three packets, each gated by its own
 * include flag: the task entry itself, its link to a matter, and its assignee. GetItemsAsync
 * supplies the stream of records and ConvertItemAsync runs once per record. The id, due date and
 * stage are worked out once per record and shared by the packets that need them, so the related
 * and assigned packets point back to the same task entry id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Caching;

namespace UniversalMigrator.Extract.Honeybook.Agents;

internal class TaskAgent : Agent<TaskJson, Include_Any>
{
    #region Flag Options
    public required Include_TaskEntry Include_TaskEntry { protected get; init; }
    public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
    public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
    #endregion
    #region Queries
    public required TaskApiQuery Cache { protected get; init; }
    #endregion

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskJson Input, QueryExtractorInputContext InputContext)
    {
        // A missing id becomes an empty string, and that same value is used as the packet id and
        // as the task entry reference in all three packets.
        string taskEntryId = Input.Id ?? "";

        // Date and time are joined into one value: a due date with no time becomes that date at
        // 00:00, and no due date gives null.
        DateTime? dueLocal = Input.Due_Date?.ToDateTime(Input.Due_Time ?? TimeOnly.MinValue);

        // The stage stays Incomplete when the status is absent or has no matching case below.
        UniversalMigrator.Storage.TaskEntryPacketStage stage = UniversalMigrator.Storage.TaskEntryPacketStage.Incomplete;
        if (Input.Status != null)
        {
            // Only completed maps to Complete; pending and any other value fall to Incomplete.
            stage = Input.Status switch
            {
                global::UniversalMigrator.Connectivity.Honeybook.TaskEntryStage.completed => UniversalMigrator.Storage.TaskEntryPacketStage.Complete,
                global::UniversalMigrator.Connectivity.Honeybook.TaskEntryStage.pending => UniversalMigrator.Storage.TaskEntryPacketStage.Incomplete,
                _ => UniversalMigrator.Storage.TaskEntryPacketStage.Incomplete,
            };
        }

        // Priority is always Normal here, and a missing task name or creator id becomes an empty
        // string.
        if (Include_TaskEntry.IsEnabled())
            yield return new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id = taskEntryId,
                    Stage = stage,
                    Due =
                    {
                        At = dueLocal.WithTimeZone() // unknown time zone of dates
                    },
                    Priority = UniversalMigrator.Storage.TaskEntryPacketPriority.Normal,
                    Subject = Input.Task_Name ?? "",
                    Description = TextMember.FromText(Input.Description),
                    Created =
                    {
                        At = Input.Created_At,
                        By = PolymorphicIds.FromUser(Input.Creator?.Id ?? "")
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                },
            }.CreateIfValid();

        // Project_Id is resolved against the matter table, so a task links to the matter built
        // from its project.
        if (Include_TaskEntryRelatedMatter.IsEnabled())
            yield return new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id = taskEntryId,
                    TaskEntry = { Id = taskEntryId },
                    RelatedTo = PolymorphicIds.From(Input.Project_Id ?? "", MigrationDbContextTables.MatterPacket),
                },
            }.CreateIfValid();

        // A missing assignee gives an empty user id.
        if (Include_TaskEntryAssignedToUser.IsEnabled())
            yield return new Frame<TaskEntryAssignedToEntityPacket>
            {
                Original =
                {
                    Id = taskEntryId,
                    TaskEntry = { Id = taskEntryId },
                    AssignedTo = PolymorphicIds.FromUser(Input.Assignee?.Id ?? "")
                },
            }.CreateIfValid();
    }

    /// <summary>
    /// Records come straight from the Cache query.
    /// </summary>
    protected override IAsyncEnumerable<TaskJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
