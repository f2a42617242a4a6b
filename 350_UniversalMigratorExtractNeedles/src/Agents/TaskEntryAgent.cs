/*
 * Converts each task entry into up to three packets, each behind its own include: the task itself,
 * a link to its matter and a link to its assigned user. Both link packets reuse the task id as
 * their own id and as their task reference.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents;

internal class TaskEntryAgent : Agent<TaskEntry, Include_Any>
{
	private const string StatusComplete = "STATUS_COMPLETE";

	private const string DefaultStaff = "DEFAULT_STAFF";

	public required Include_TaskEntry Include_TaskEntry { protected get; init; }

	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntry Input, QueryExtractorInputContext InputContext)
	{
		string TaskEntryId = GetTaskEntryId(Input.Id);

		if (Include_TaskEntry.IsEnabled())
		{
			// Uses the entry's description when it is not blank. Otherwise it joins the matter
			// code and task code with a slash, so "M1" and "7" give "M1/7".
			string? Description = new[]
			{
				Input.Description,
				Input.MatCode + "/" + Input.Code
			}.WhereIsNotBlank().Coalesce();

			// Only an exact, case-sensitive match on the status text marks the task completed. Any
			// other status, including a different casing, leaves it open.
			TaskEntryPacketStage Stage = Input.Status.AsText().Equals(StatusComplete) ?
				TaskEntryPacketStage.Completed : TaskEntryPacketStage.Open;

			// Created.By falls back to the default staff code when no modifying staff is recorded.
			// The local modification time is tagged with the target time zone.
			Frame<TaskEntryPacket> Output = new()
			{
				Original =
				{
					Id = TaskEntryId,
					Stage = Stage,
					Description = Description.FromText(),
					Completed =
					{
						At = Input.Case_Closed
					},
					Due =
					{
						At = Input.Due_Date
					},
					Created =
					{
						By = PolymorphicIds.FromUser(Input.Staff_Modified ?? DefaultStaff)
					},
					Updated =
					{
						At = DateTimeExtensions.WithTimeZone(Input.Date_Modified_Local, TargetTimeZone.Value)
					}
				}
			};
			yield return Output.Create();
		}

		if (Include_TaskEntryRelatedMatter.IsEnabled())
		{
			string MatterId = GetMatterId(Input.MatterId);

			Frame<TaskEntryRelatedEntityPacket>? Output =
				new Frame<TaskEntryRelatedEntityPacket>()
				{
					Original =
					{
						Id = TaskEntryId,
						TaskEntry =
						{
							Id = TaskEntryId
						},
						RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
					}
				}.CreateIfValid();

			// The nullable result is yielded as is, just like the assignment packet below.
			yield return Output;
		}

		if (Include_TaskEntryAssignedToUser.IsEnabled())
		{
			string UserId = GetUserId(Input.Staff_Assigned);

			Frame<TaskEntryAssignedToEntityPacket>? Output =
				new Frame<TaskEntryAssignedToEntityPacket>()
				{
					Original =
					{
						Id = TaskEntryId,
						TaskEntry =
						{
							Id = TaskEntryId
						},
						AssignedTo = PolymorphicIds.FromUser(UserId)
					}
				}.CreateIfValid();

			yield return Output;
		}
	}
}
