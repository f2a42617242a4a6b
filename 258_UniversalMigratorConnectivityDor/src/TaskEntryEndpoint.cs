/*
 * Endpoint for tasks whose collection sits under the contact given by ParentId, while a single
 * task is addressed by id.
 */
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public class TaskEntryEndpoint : PolymorphicParentEndpoint<TaskEntryJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.TasksBasePath, Constants.ContactsUri + ParentId + Constants.TasksUri);
	}
		
	protected override string ItemUri(string Id)
	{
		return StageUri(Constants.TasksBasePath, Constants.ConversationTasksUri + Id);
	}
}
