/*
 * Endpoint for users assigned to a task: listing uses the participants path built from
 * TaskEntryId, while single assignees are addressed by id.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class TaskAssigneeEndpoint : TaskEntrySubEndpoint<TaskAssigneeJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.TasksBasePath, Constants.ConversationTasksUri + TaskEntryId + Constants.ParticipantsUri);
	}
		
	protected override string ItemUri(string Id)
	{
		return StageUri(Constants.TasksBasePath, Constants.AssignedUsersUri + Id);
	}
}
