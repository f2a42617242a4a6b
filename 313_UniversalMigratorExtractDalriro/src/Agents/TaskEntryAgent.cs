/*
 * Converts one legacy task entry row into up to five output packets, each produced only when its
 * own Include flag is enabled: the task itself, its category membership, a link to its client
 * contact, a link to its matter, and its assignee. Every packet for the row is keyed by the same
 * task id, so the packets line up on one task. Status and priority come from the injected caches,
 * and every timestamp is converted to TargetTimeZone. The category id comes from
 * GetTaskEntryCategoryId, the same helper TaskEntryCategoryAgent applies to category rows, so
 * membership packets point at ids that agent creates.
 */
namespace UniversalMigrator.Extract.Dalriro.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	public required TaskEntryStatusCache TaskEntryStatusCache { protected get; init; }
	public required TaskEntryPriorityCache TaskEntryPriorityCache { protected get; init; }
	public required ClientCache Clients { protected get; init; }

	/// <summary>
	/// Yields packets lazily in a fixed order: task, category membership, contact link, matter
	/// link, assignee. The task packet is built with Create, while each of the others goes through
	/// CreateIfValid.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
	{
		// Computed once, outside every flag check, so all packets from this row share one task id.
		var TaskEntryId = GetTaskEntryId(Input.Id);
		var TaskEntryTypeString = MigrationDbContextTables.TaskEntryPacket;

		if (FlagOptions.IsEnabled(this.Include_TaskEntry))
		{
			var TaskEntryStatusLookup = TaskEntryStatusCache.ById;
			TaskEntryStatusLookup?.TryGetValue(Input.Status_Id);

			// Deleted rows are still emitted, but with Deleted status rather than skipped.
			var TaskEntryStatus = Input.IsDeleted
				? PacketStatus.Deleted
				: PacketStatus.Available;

			var TaskEntryPriorityLookup = TaskEntryPriorityCache.ById;

			// The five-level legacy scale folds into three levels: VeryLow and Low become Low,
			// High and VeryHigh become High. A missing cache, an unknown Priority_Id or any other
			// value falls to Medium. For example, a Priority_Id cached as VeryHigh yields High.
			var TaskEnrtyPriority = TaskEntryPriorityLookup?.TryGetValue(Input.Priority_Id)?.TaskPriority switch
			{
				TaskPriority.VeryLow => TaskEntryPacketPriority.Low,
				TaskPriority.Low => TaskEntryPacketPriority.Low,
				TaskPriority.Medium => TaskEntryPacketPriority.Medium,
				TaskPriority.High => TaskEntryPacketPriority.High,
				TaskPriority.VeryHigh => TaskEntryPacketPriority.High,
				_ => TaskEntryPacketPriority.Medium,
			};

			// Completed.At reuses Updated_At only when IsCompleted is set and stays null
			// otherwise. The creator is the Assigned_By user, not the assignee.
			var Agent_TaskEntry = new Frame<TaskEntryPacket>
			{
				Original =
				{
					Status = TaskEntryStatus,
					Id = TaskEntryId,
					Stage = Input.IsCompleted == true ? TaskEntryPacketStage.Completed: TaskEntryPacketStage.Active,
					Subject = Input.Name,
					Description =
					{
						Text = Input.Description!,
					},
					Completed =
					{
						At = Input.IsCompleted
							? Input.Updated_At.WithTimeZone(TargetTimeZone.Value)
							: null,
					},
					Priority = TaskEnrtyPriority,
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserId(Input.Assigned_By_UserId)),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
					},
				},
				Source =
				{
					Content = this.SerializeToString(Input),
				}
			}.Create();
			yield return Agent_TaskEntry;
		}

		if (FlagOptions.IsEnabled(this.Include_TaskEntryCategoryParticipatingTaskEntry))
		{
			// Reuses TaskEntryId as its own id and names the task itself, typed by the
			// TaskEntryPacket table name, as the participant in the category.
			var Agent_TaskEntryCategoryParticipatingTaskEntry = new Frame<TaskEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = TaskEntryId,
					TaskEntryCategory =
					{
						Id = GetTaskEntryCategoryId(Input.Category_Id),
					},
					Participant =
					{
						Type = TaskEntryTypeString,
						Id = TaskEntryId,
					},
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
					},
				},
			}.CreateIfValid();
			yield return Agent_TaskEntryCategoryParticipatingTaskEntry;
		}

		if (FlagOptions.IsEnabled(this.Include_TaskEntryRelatedContact))
		{
			// The client id is resolved through the Clients cache.
			var ClientId = GetPartyId(this.Clients, Input.Client_Id);
			var ClientTypeString = MigrationDbContextTables.ContactPacket;

			// The id joins the contact table name with the task id, so this link and the matter
			// link for the same task get distinct ids.
			var Agent_TaskEntryRelatedEntity = new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(ClientTypeString, TaskEntryId),
					TaskEntry =
					{
						Id = TaskEntryId,
					},
					RelatedTo = PolymorphicIds.From(ClientId, ClientTypeString),
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
					},
				},
			}.CreateIfValid();
			yield return Agent_TaskEntryRelatedEntity;

		}

		if (FlagOptions.IsEnabled(this.Include_TaskEntryRelatedMatter))
		{
			var MatterId = GetMatterId(Input.Matter_Id);
			var MatterTypeString = MigrationDbContextTables.MatterPacket;

			// Uses the same aggregate-id scheme as the contact link, keyed by the matter table
			// name.
			var Agent_TaskEntryRelatedEntity = new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(MatterTypeString, TaskEntryId),
					TaskEntry =
					{
						Id = TaskEntryId,
					},
					RelatedTo = PolymorphicIds.From(MatterId, MatterTypeString),
				},
			}.CreateIfValid();
			yield return Agent_TaskEntryRelatedEntity;
		}

		if (FlagOptions.IsEnabled(this.Include_TaskEntryAssignedToUser))
		{
			var AssignedToUserId = GetUserId(Input.Assigned_To_UserId);
			var AssignedByUserId = GetUserId(Input.Assigned_By_UserId);

			// Keyed by TaskEntryId, so each task yields at most one assignee packet, with the
			// assignee expressed as a user id.
			var Agent_TaskEntryAssignedToEntity = new Frame<TaskEntryAssignedToEntityPacket>
			{
				Original =
				{
					Id = TaskEntryId,
					TaskEntry =
					{
						Id = TaskEntryId,
					},
					AssignedTo = PolymorphicIds.FromUser(AssignedToUserId),
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
					},
				},
			}.CreateIfValid();
			yield return Agent_TaskEntryAssignedToEntity;
		}
	}
}
