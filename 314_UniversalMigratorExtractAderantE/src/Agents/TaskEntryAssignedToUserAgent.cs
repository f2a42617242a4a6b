/*
 * Emits one packet per extracted assignment row while its include switch is on, linking the task
 * entry to the assigned user by their formatted ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class TaskEntryAssignedToUserAgent
	:Agent<TaskEntryAssignedToUser, Include_Any>
{
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryAssignedToUser Input, QueryExtractorInputContext InputContext)
	{
		// The row's Id is used as the packet id as it stands, while the task entry and user ids
		// are formatted into strings.
		string id = Input.Id;

		if (Include_TaskEntryAssignedToUser.IsEnabled())
		{
			yield return new TaskEntryAssignedToEntityPacket
			{
				Id = id,
				TaskEntry = { Id = $"{Input.TaskEntry_Id}" },
				AssignedTo = PolymorphicIds.FromUser($"{Input.User_Id}"),
			}.Create();
		}
	}
}
