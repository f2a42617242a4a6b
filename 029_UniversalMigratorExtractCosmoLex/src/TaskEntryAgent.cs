/*
 * Turns each task entry from the CosmoLex query into packets: the task itself, its link to a
 * matter, and one assignment link per distinct assignee. Each kind is produced only when its
 * include switch is enabled. Items come from the Cache query through GetItemsAsync, and
 * ConvertItemAsync yields the packets for one item in that fixed order.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }

	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	public required Common.CosmoLex.Agents.TaskEntryApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext)
	{
		if (Include_TaskEntry.IsEnabled())
		{
			// New and Open both map to the New stage, and any status other than the three listed
			// also falls back to New.
			TaskEntryPacketStage Stage = Input.Status switch
			{
				TaskEntryStatus.New => TaskEntryPacketStage.New,
				TaskEntryStatus.Open => TaskEntryPacketStage.New,
				TaskEntryStatus.Complete => TaskEntryPacketStage.Complete,
				_ => TaskEntryPacketStage.New,
			};
			// Medium becomes Normal, and an unlisted priority also defaults to Normal.
			TaskEntryPacketPriority Priority = Input.Priority switch
			{
				TaskEntryPriority.Low => TaskEntryPacketPriority.Low,
				TaskEntryPriority.Medium => TaskEntryPacketPriority.Normal,
				TaskEntryPriority.High => TaskEntryPacketPriority.High,
				_ => TaskEntryPacketPriority.Normal,
			};
			// A task with no name throws here, so no task packet with an empty subject is
			// produced.
			Frame<TaskEntryPacket> Packet = new Frame<TaskEntryPacket>()
			{
				Original =
				{
					Id = $"{Input.Id}",
					Stage = Stage,
					Subject = Input.Name ?? throw new NullReferenceException(),
					Description = TextMember.FromText(Input.Description),
					Due = { At = Input.DueBy },
					Priority = Priority,
					Created = { At = Input.InsDate },
					Updated = { At = Input.UpdDate },
				},
				Source = { Content = Serialize(Input) },
			}.Create();
			yield return Packet;
		}

		if (Include_TaskEntryRelatedMatter.IsEnabled())
		{
			// A missing matter id throws whenever this switch is on, even after the task packet
			// was already yielded for the same item.
			string MatterId = Input.MatterId ?? throw new NullReferenceException();
			string EntityTable = MigrationDbContextTables.MatterPacket;
			Frame<TaskEntryRelatedEntityPacket> Packet = new Frame<TaskEntryRelatedEntityPacket>()
			{
				Original =
				{
					Id = $"{Input.Id}",
					TaskEntry = { Id = $"{Input.Id}" },
					RelatedTo = PolymorphicIds.From(MatterId, EntityTable),
				},
			}.CreateIfValid();
			yield return Packet;
		}

		if (Include_TaskEntryAssignedToUser.IsEnabled())
		{
			// Joins the primary assignee with every additional assignee and drops nulls and
			// duplicates. For example, primary 5 with additional 5, null and 7 gives users 5 and
			// 7, so two packets are yielded.
			List<long> UserIds = new List<long?> { Input.AssignedToUserId, Input.AdditionalAssignees.EmptyIfNull().Select(x => x?.AssignedToUserId) }.WhereIsNotNull().Distinct().ToList();
			foreach (long AssigneeId in UserIds)
			{
				// The packet id is built from both the task id and the user id, so each task and
				// assignee pair gets its own id.
				Frame<TaskEntryAssignedToEntityPacket> Packet = new Frame<TaskEntryAssignedToEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId($"{Input.Id}", $"{AssigneeId}"),
						TaskEntry = { Id = $"{Input.Id}" },
						AssignedTo = PolymorphicIds.FromUser(UserUserId(AssigneeId)),
					},
				}.Create();
				yield return Packet;
			}
		}
	}

	protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
