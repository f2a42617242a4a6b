/*
 * For each task entry from the query cache, yields up to four kinds of frames. They are the task
 * itself, its subcategory membership, its link to a matter, and one assignment frame per distinct
 * assignee. Each kind is gated by its own include switch, and the frames are yielded in that
 * order. All of them share the TaskEntryId computed at the start of ConvertItemAsync.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents;
internal class TaskEntryAgent : Agent<TaskEntryJson, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Common.CloudLex.Caching.TaskEntryApiQuery Cache { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// The task id is used as the id or reference of every frame below, and the matter id and
		// table pair is resolved once here for the related-matter frame.
		string TaskEntryId = GetTaskEntryId(Input.Id);
		(string MatterId, string MatterTableName) = PolymorphicIds.FirstValidOrBlank([(GetMatterId(Input.Matter?.Id), MigrationDbContextTables.MatterPacket)]);
		if (Include_TaskEntry.IsEnabled())
		{
			// Any value of 100 or more counts as done, so 100 or 120 gives Completed while 99
			// gives In_Progress.
			TaskEntryPacketStage Stage = Input.Percentage_Complete >= 100 ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.In_Progress;
			// Non-blank notes are read as HTML or text; otherwise the description falls back to
			// the document name as plain text.
			TextMember Description = Input.Notes.IsNotBlank()
				? TextMember.FromHtmlOrText(Input.Notes)
				: TextMember.FromText(Input.Document_Name);
			// Created.At falls back to Assignment_Date when Created_Date is null, and the creator
			// lookup receives both Created_By and the Assigned_By id.
			yield return Storage.FrameExtensions.Create(new Storage.Frame<Storage.TaskEntryPacket>()
			{
				Original =
				{
					Id = TaskEntryId,
					Stage = Stage,
					Subject = Input.Task_Name ?? Guard.MissingValue(),
					Description = Description,
					Due =
					{
						At = Input.Due_Date,
					},
					Created =
					{
						At = Input.Created_Date ?? Input.Assignment_Date,
						By = PolymorphicIds.FromUser(GetUserId(Input.Created_By, Input.Assigned_By?.Id)),
					},
					Updated =
					{
						At = Input.Modified_Date,
						By = PolymorphicIds.FromUser(GetUserId(Input.Modified_By)),
					},
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			});
		}
		if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
		{
			// The frame id equals the task id, so each task yields at most one category
			// membership, with the task itself as the participant.
			yield return Storage.FrameExtensions.CreateIfValid(new Storage.Frame<Storage.TaskEntryCategoryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = TaskEntryId,
					TaskEntryCategory = { Id = GetTaskEntryCategory2Id(Input.Task_SubCategoryId) },
					Participant =
					{
						Type = MigrationDbContextTables.TaskEntryPacket,
						Id = TaskEntryId,
					},
				},
			});
		}
		if (Include_TaskEntryRelatedMatter.IsEnabled())
		{
			// The frame id is again the task id, and RelatedTo carries the matter pair resolved at
			// the start.
			yield return Storage.FrameExtensions.CreateIfValid(new Storage.Frame<Storage.TaskEntryRelatedEntityPacket>()
			{
				Original =
				{
					Id = TaskEntryId,
					TaskEntry = { Id = TaskEntryId },
					RelatedTo = PolymorphicIds.From(MatterId, MatterTableName),
				},
			});
		}
		if (Include_TaskEntryAssignedToUser.IsEnabled())
		{
			// Distinct collapses repeated assignees, so ids [5, 5, 7] produce frames for 5 and 7
			// only, and a null list produces none.
			List<long> AssignedTo = Input.Assigned_To.EmptyIfNull().Select(x => x.Id)
				.Distinct().ToList();
			(string AssignedById, string AssignedByTableName) = PolymorphicIds.FirstValidOrBlank([(GetUserId(Input.Assigned_By?.Id), MigrationDbContextTables.UserPacket)]);
			// Each frame id aggregates the task id with the assignee id, keeping it unique per
			// pair, and all of them record the same assigner as creator.
			foreach (long x in AssignedTo)
			{
				yield return Storage.FrameExtensions.CreateIfValid(new Storage.Frame<Storage.TaskEntryAssignedToEntityPacket>()
				{
					Original =
					{
						Id = Storage.Frame.AggregateId([TaskEntryId, $"{x}"]),
						TaskEntry = { Id = TaskEntryId },
						AssignedTo = PolymorphicIds.FromUser(GetUserId(x)),
						Created =
						{
							By = PolymorphicIds.From(AssignedById, AssignedByTableName),
						},
					},
				});
			}
		}
	}
	/// <summary>
	/// Task entries are read directly from the cache, which serves as the async source.
	/// </summary>
	protected override IAsyncEnumerable<TaskEntryJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
