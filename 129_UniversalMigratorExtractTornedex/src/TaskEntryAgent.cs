/*
 * Turns each task JSON item into as many as three packets, each gated by its own include switch:
 * the task itself, its assignment to the owning user, and its link to a regarding record. All
 * three share one id, taken from the input or generated, so the assignment and relation packets
 * point back at the task packet through that id. Packets are yielded lazily as the caller consumes
 * the async stream.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class TaskEntryAgent
	: QueryAgent<TaskEntryJson, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry
	{
		protected get;
		init;
	}

	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser
	{
		protected get;
		init;
	}

	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact
	{
		protected get;
		init;
	}

	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter
	{
		protected get;
		init;
	}


	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// A missing Id falls back to MigrationUserStringService.Generated, and this one value keys
		// every packet yielded below.
		string id = Input.Id ?? MigrationUserStringService.Generated;

		if (Include_TaskEntry.IsEnabled())
		{
			// The priority comes from the text form of the priority code, not from a numeric
			// field.
			TaskEntryPacketPriority priority = TaskEntryPacketPriorities.Parse(Input.PriorityCode_Text);

			// Stage is Completed only when PercentComplete is at least 100, so 100 gives Completed
			// and 99 gives Incomplete.
			yield return new Frame<TaskEntryPacket>()
			{
				Source =
				{
					Content	= Serialize(Input),
					View_Url = GetViewUrl(Input)
				},
				Original =
				{
					Id = id,
					Stage = Input.PercentComplete >= 100 ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Incomplete,
					Subject = Input.Subject.Coalesce(),
					Description = TextMember.FromText(Input.Description),
					Due =
					{
						At = Input.ScheduledEnd
					},
					Priority = priority
				}
			}
			.WithMeta(Input)
			.Create()
			;
		}

		if (Include_TaskEntryAssignedToUser.IsEnabled())
		{
			string userId = Input.OwningUser_Id.Coalesce();

			// This packet is built with CreateIfValid rather than Create, and its assignee is the
			// coalesced OwningUser_Id.
			Frame<TaskEntryAssignedToEntityPacket> taskEntryAssignedToUser =
				new Frame<TaskEntryAssignedToEntityPacket>()
				{
					Original =
					{
						Id = id,
						TaskEntry =
						{
							Id = id
						},
						AssignedTo =
							PolymorphicIds
							.FromUser(userId)
					}
				}
				.CreateIfValid()
				;

			yield return taskEntryAssignedToUser;
		}

		string objectId = Input.Regarding_Id.Coalesce();
		// Both include checks below test this mapped table type rather than the raw
		// Regarding_Type.
		string objectType = GetTableType(Input.Regarding_Type);

		if
		(
			Include_TaskEntryRelatedContact.Includes_Child(objectType) ||
			Include_TaskEntryRelatedMatter.Includes_Child(objectType)
		)
		{
			// The relation's target kind comes from objectType, so one packet type covers both
			// contact and matter links.
			PolymorphicId relatedId = PolymorphicIds.From(objectId, objectType);

			var taskEntryRelated =
				new Frame<TaskEntryRelatedEntityPacket>()
				{
					Original =
					{
						Id = id,
						TaskEntry =
						{
							Id = id
						},
						RelatedTo = relatedId
					}
				}
				.CreateIfValid()
				;

			yield return taskEntryRelated;
		}
	}
}
