/*
 * Turns one legacy assignment row into a single assigned-to packet when the assigned-to flag is
 * on. It resolves the user name through UserCache_ByUsername and points at the task through
 * TaskEntry_Id rather than the row's own Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

internal class TaskEntryAssignedUsersAgent : Agent<TaskEntryAssignedUsers, Include_Any>
{
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	public required UserCache_ByUsername UserCache_ByUsername { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryAssignedUsers Input, QueryExtractorInputContext InputContext)
	{
		var taskEntryId = $"{Input.Id}";

		if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
		{
			// The index is the row's own Id, so the packet id repeats it: row 7 gives
			// AggregateId("7", "7").
			var taskAssignedToUserSettingIndex = $"{Input.Id}";
			var assignedToUser = new Frame<TaskEntryAssignedToEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(taskEntryId, taskAssignedToUserSettingIndex),
					TaskEntry = { Id = $"{Input.TaskEntry_Id}" },
					AssignedTo = PolymorphicIds.FromUser(GetUserIdByUserName(Input.UserName, UserCache_ByUsername))
				}
			}.CreateIfValid();
			yield return assignedToUser;
		}
	}
}
