using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents;

/// <summary>
/// Emits one task per legacy matter task when its include flag is on: a task that is done or has a
/// completion date is complete, any other is incomplete.
/// </summary>
internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
	{
		if (FlagOptions.IsEnabled(Include_TaskEntry))
		{
			yield return new Frame<TaskEntryPacket>()
			{
				Original =
				{
					Id = Input.Id,
					Stage = Input.Status == TaskEntryStatus.Done || Input.Completed_At is not null ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Incomplete,
					Subject = Input.Description,
					Description = TextMember.FromText(Input.Notes),
					Due = { At = Input.Due_Date },
					Completed = { At = Input.Completed_At, By = PolymorphicIds.FromUser(Input.Completed_By) },
				}
			}
			.WithMeta(Input)
			.Create();
		}
	}
}
