/*
 * Turns one legacy task entry into up to three kinds of output, each behind its own flag and
 * yielded in this order: the task packet, one assigned-to packet per name in Professors, and one
 * link to the task's matter. All three are keyed by the task id as text, so the links point at the
 * task packet made here. User names become user ids through UserCache_ByUsername.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
	public required Include_TaskEntry Include_Taskss { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	public required UserCache_ByUsername UserCache_ByUsername { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
	{
		string aTaskEntryId = $"{Input.Id}";

		if (FlagOptions.IsEnabled(Include_Taskss))
		{
			// Priority is always Standard. The creation time is moved into the target time zone,
			// while the due date is copied unchanged. The whole input is serialized into Source.
			var taskEntry = new Frame<TaskEntryPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Disabled,
					Id = aTaskEntryId,

					Stage = TaskEntryPacketStages.Parse(Input.Stage),
					Description = TextMember.FromText(Input.Description),
					Due = { At = Input.Date_From },
					Priority = TaskEntryPacketPriority.Standard,
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserIdByUserName(Input.AssignedBy_UserName, UserCache_ByUsername))
					}
				},
				Source =
				{
					Content = this.SerializeToString(Input)
				}
			}.Create();
			yield return taskEntry;
		}

		if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
		{
			// The position in Professors goes into the id, so repeated names still get distinct
			// ids. For task 42, the first name gives AggregateId("42", "0", "AssignedTo"). A null
			// name is looked up as an empty string.
			foreach (var (index, taskAssignedToUserName) in Input.Professors.WithIndexes())
			{
				var assignedToId = Frame.AggregateId(aTaskEntryId, $"{index}", "AssignedTo");
				var assignedToUser = new Frame<TaskEntryAssignedToEntityPacket>
				{
					Original =
					{
						Id = assignedToId,
						TaskEntry = { Id = aTaskEntryId },
						AssignedTo = PolymorphicIds.FromUser(GetUserIdByUserName(taskAssignedToUserName ?? "", UserCache_ByUsername))
					}
				}.CreateIfValid();
				yield return assignedToUser;
			}
		}

		if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter))
		{
			var aMatterId = $"{Input.Matter_Id}";
			string aMatterCollectionName = MigrationDbContextTables.MatterPacket;

			// Uses the task id as its own id, so each task yields at most one related-matter
			// packet.
			var taskRelated = new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = aTaskEntryId,
					TaskEntry = { Id = aTaskEntryId },
					RelatedTo = PolymorphicIds.From(aMatterId, aMatterCollectionName)
				}
			}.CreateIfValid();
			yield return taskRelated;
		}
	}
}
