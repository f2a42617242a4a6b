/*
 * Turns each task entry from the task-entry query into a stream of migration packets: category
 * links, the task entry itself, a matter link and assignee links, each emitted only when its
 * include flag is enabled. GetItemsAsync supplies the query as the item source, and
 * ConvertItemAsync handles one item at a time. Every packet for an item is keyed off the same task
 * entry id, so the links refer back to the task entry packet. Each assignee id is looked up in the
 * user cache first and then in the contact cache, and ids found in neither produce nothing.
 */
namespace UniversalMigrator.Extract.Lawcus.Agents;

internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
	public TaskEntryAgent()
	{
	}

	public required Include_TaskEntryCategoryParticipatingTaskEntry
		Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }

	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	
	public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }

	public required TaskEntryApiQuery Cache { protected get; init; }
	
	public required ContactApiCache_ByUuid Contacts { protected get; init; }
	
	public required UserApiCache_ByUuid Users { protected get; init; }

	

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input,
		QueryExtractorInputContext InputContext)
	{
		// A generated id stands in when the input has none; it is computed once because every
		// packet below must share it to stay linked.
		var Id = Input.Id ?? ApplicationHelpers.GetMagicId();
		var Type = MigrationDbContextTables.TaskEntryPacket;

		if (FlagOptions.IsEnabled(Include_TaskEntryCategoryParticipatingTaskEntry))
		{
			// A null tag list yields no links, and Distinct means a tag id listed twice produces
			// only one category link.
			foreach (var Tag in Input.Tags
				       .EmptyIfNull()
				       .Select(X => X.Id)
				       .Distinct())
			{
				var TaskEntryCategoryParticipatingTaskEntry = new Frame<TaskEntryCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Type, $"{Tag}"),
						TaskEntryCategory =
						{
							Id = AgentHelpers.GetTagId(Tag)
						},
						Participant =
						{
							Type = Type,
							Id = Id
						}
					}
				}.CreateIfValid();

				yield return TaskEntryCategoryParticipatingTaskEntry;
			}
		}

		if (FlagOptions.IsEnabled(Include_TaskEntry))
		{
			var TaskEntry = new Frame<TaskEntryPacket>
			{
				Original =
				{
					Id = Id,
					Stage = Input.Is_Completed == true ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Active,
					Subject = Input.Name.Coalesce(),
					Due =
					{
						At = Input.Due_Date,
					},
					Created =
					{
						By = $"{Input.Created_By}".FromUser()
					}
				},
				Source =
				{
					Content = Serialize(Input),
				}
			}.Create();

			yield return TaskEntry;
		}
		
		if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter))
		{
			// Interpolating a null Matter_Id gives an empty string rather than throwing.
			var To = $"{Input.Matter_Id}";
			var Table = MigrationDbContextTables.MatterPacket;

			var TaskEntryRelatedMatter = new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Id,
					TaskEntry =
					{
						Id = Id,
					},

					RelatedTo = PolymorphicIds.From(To, Table),
				},
			}.CreateIfValid();

			yield return TaskEntryRelatedMatter;
		}

		// A null list yields no assignees, and repeated ids collapse so each assignee gets at most
		// one link.
		foreach (var AssignId in Input.Assign_Id.EmptyIfNull().Distinct())
		{
			// Combining both ids means the same assignee on different task entries still gets
			// distinct link ids.
			var AssignedId = Frame.AggregateId(Id, AssignId);

			// The user lookup wins: an id found here is never checked against contacts, even when
			// the user flag is off, because of the continue below.
			var UserMatch = Users.ById.TryGetValue(AssignId);

			if (UserMatch is not null)
			{
				if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
				{
					var TaskEntryAssignedToUser = new Frame<TaskEntryAssignedToEntityPacket>
					{
						Original =
						{
							Id = AssignedId,
							TaskEntry =
							{
								Id = Id,
							},

							AssignedTo = $"{UserMatch.Id}".FromUser(),
						},
					}.CreateIfValid();

					yield return TaskEntryAssignedToUser;
				}

				// Handle Next User
				continue;
			}

			var ContactMatch = Contacts.ById.TryGetValue(AssignId);

			if (ContactMatch is null)
			{
				// Handle Next User
				continue;
			}

			if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToContact))
			{
				// if we found a matching contact we want to link it to the task entry

				var TaskEntryAssignedToContact = new Frame<TaskEntryAssignedToEntityPacket>
				{
					Original =
					{
						Id = AssignedId,
						TaskEntry =
						{
							Id = Id,
						},

						AssignedTo = $"{ContactMatch.Id}".FromContact(),
					},
				}.CreateIfValid();

				yield return TaskEntryAssignedToContact;
			}
		}
	}

	/// <summary>
	/// Items come straight from the query object, which is enumerated as the async sequence.
	/// </summary>
	protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
