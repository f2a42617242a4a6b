/*
 * Pulls tasks from the service one matter at a time and turns each task into migration packets.
 * GetItemsAsync walks every matter id in the matter cache and pages through that matter's tasks.
 * ConvertItemAsync maps each task to a task entry, a related-matter link and assigned-to links,
 * each behind its own include switch. The user cache decides whether the assignee is treated as a
 * user or a contact.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using UniversalMigrator.Storage;
using JsonResponses = UniversalMigrator.Connectivity.FirmCentral.Tasks.GetPagedTasks;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class TaskEntryAgent : Agent<JsonResponses.TaskJson, Include_Any>
{
    public required Include_TaskEntry                   Include_TaskEntry                  { protected get; init; }
    public required Include_TaskEntryRelatedMatter      Include_TaskEntryRelatedMatter     { protected get; init; }
    public required Include_TaskEntryAssignedToUser     Include_TaskEntryAssignedToUser    { protected get; init; }
    public required Include_TaskEntryAssignedToContact  Include_TaskEntryAssignedToContact { protected get; init; }
	public required UserApiCache                     Users               { protected get; init; }
	public required MatterListApiCache               Matters             { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(JsonResponses.TaskJson Input, QueryExtractorInputContext InputContext)
    {
        // Only a status whose AsText() equals "Complete" maps to Complete. A null status becomes
        // an empty string and, like any other value, maps to Open.
        var status  = (Input.Status ?? "").AsText().Equals("Complete") ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Open;

        var createdBy     = FirmCentralHelpers.SafeFirmCentralId(Input.CreatedBy ?? "");

        //This task might not be assigned to an active user.
        var userId = Input.AssignedTo?.ContactId ?? "";

        string userGuid    = "";
        string contactGuid = "";

        // On a cache hit, the user's PrismGuid is kept and contactGuid stays empty. On a miss, the
        // raw assignee id becomes the contact id and is not passed through SafeFirmCentralId. A
        // miss includes the empty id used when there is no assignee.
        if (Users.ById.TryGetValue(userId, out var user))
            userGuid = user.PrismGuid;

        else contactGuid = userId; //This is likely a person, but we never get to find out.

        // Every packet built for this task uses the same task id as both its own Id and its
        // TaskEntry key.
        var taskId        = FirmCentralHelpers.SafeFirmCentralId(Input.Id ?? "");

        if (Include_TaskEntry.IsEnabled())
            yield return new Frame<TaskEntryPacket>
            {
                Original =
                {
                    Id          = taskId,
                    Stage       = status,
                    Subject     = Input.Title ?? "",
                    Description = TextMember.FromText(Input.Notes),
                    Due         = { At = Input.DueDate },
                    Created     = { At = Input.CreatedDate, By = PolymorphicIds.FromUser(createdBy) },
                    Updated     = { At = Input.ModifiedDate },
                },
                Source = { Content = Serialize(Input) },
            }.Create();


        if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
            string matterId = FirmCentralHelpers.SafeFirmCentralId(Input.MatterId ?? "");

            yield return new Frame<TaskEntryRelatedEntityPacket>
            {
                Original =
                {
                    Id          = taskId,
                    TaskEntry   = { Id = taskId },
                    RelatedTo   = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
                },
            }.CreateIfValid();
        }

        // The two switches are checked independently. With both on, two frames are built per task,
        // and one of them carries an empty id, because only one of userGuid and contactGuid is
        // ever set.
        foreach (var (enabled, id, type) in new[]
                {
                    (Include_TaskEntryAssignedToUser.IsEnabled(),  userGuid,    MigrationDbContextTables.UserPacket),
                    (Include_TaskEntryAssignedToContact.IsEnabled(), contactGuid, MigrationDbContextTables.ContactPacket),
                }
            )
        {
            if (!enabled) 
                continue;

            yield return new Frame<TaskEntryAssignedToEntityPacket>
            {
                Original =
                {
                    Id          = taskId,    
                    TaskEntry   = { Id = taskId },  //Foreign Key
                    AssignedTo  = PolymorphicIds.From(id, type), //Foreign Key
                    Created     = { At = Input.CreatedDate, By = PolymorphicIds.FromUser(createdBy) },
                    Updated     = { At = Input.ModifiedDate },
                },
            }.CreateIfValid();
        }
    }


    protected override async IAsyncEnumerable<JsonResponses.TaskJson> GetItemsAsync(CancellationToken Token)
    {
        var apiClient = ApiClients.DefaultClient;

        // Without a default client, the agent yields no tasks at all.
        if (apiClient is null) yield break;

        foreach (var matterId in Matters.ById.Keys)
        {
            JsonResponses.TaskResponseJson? response = default;
            var startIndex = 0;

            // Each matter is fetched a page of 100 at a time, the next page starting after the
            // tasks already read, while the service says it has more.
            do
            {
                response = await apiClient.TaskEntries.ListAsync(matterId, "", "Recent", startIndex, 100).DefaultAwait();

                // EmptyIfNull covers both a null response and a null Tasks list.
                foreach (var result in (response?.Tasks).EmptyIfNull())
                    yield return result;

                // A null response adds 0. The loop also stops on an empty page even if HasMore is
                // true, since startIndex would not move. Pages of 100, 100 and 37 read from
                // offsets 0, 100 and 200, then stop once HasMore is false.
                startIndex += response?.Tasks?.Count ?? 0;
            }
            while (response?.HasMore == true && response.Tasks?.Count > 0);
        }
    }
}
