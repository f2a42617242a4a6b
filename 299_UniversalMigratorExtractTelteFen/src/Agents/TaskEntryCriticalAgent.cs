/*
 * Converts each critical task entry record into as many as three packets, yielded in this order:
 * the task entry itself, its link to the matter, and its membership in a task category. Each
 * packet has its own include switch and is produced independently of the others. The first is
 * finished with Create and the other two with CreateIfValid.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Extensions;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class TaskEntryCriticalAgent : Agent<TaskEntryCritical, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }

	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

	public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryCritical Input, QueryExtractorInputContext InputContext)
    {

		// One id is reused for every packet's Id and for the TaskEntry and Participant references.
		// This ties the link and the category membership to the task entry yielded first.
		var TaskEntryPacketName = GetTaskEntryCriticalId(Input.Id);

		// Stage depends only on whether DateCompleted has a value. A record with a completion date
		// becomes Completed, and one without becomes InProgress. Priority is always Medium.
		if (Include_TaskEntry.IsEnabled())
			yield return new Frame<TaskEntryPacket>()
			{
				Original =
				{
					Id = TaskEntryPacketName,
					Stage = Input.DateCompleted.HasValue ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.InProgress,
					DisplayOrder = Input.DisplayOrder,
					Description = TextMember.FromText(Input.Description),
					Completed =
					{
						At = Input.DateCompleted.WithTimeZone(TargetTimeZone.Value),
					},
					Due = { At = Input.DateDue.WithTimeZone(TargetTimeZone.Value) },
					Priority = TaskEntryPacketPriority.Medium
				}
			}
			.WithMeta(Input, TargetTimeZone).Create();

		if (Include_TaskEntryRelatedMatter.IsEnabled())
        {
			// The matter id text, paired with the matter packet table, becomes the polymorphic
			// RelatedTo reference.
			var MatterPacketId = $"{Input.MatterId}";
			var MatterPacketTable = MigrationDbContextTables.MatterPacket;
			yield return new Frame<TaskEntryRelatedEntityPacket>()
			{
				Original =
				{
					Id = TaskEntryPacketName,
					TaskEntry = { Id = TaskEntryPacketName },
					RelatedTo = PolymorphicIds.From(MatterPacketId, MatterPacketTable),	
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
		}

		// The category reference is built with the same helper that TaskEntryCriticalCategoryAgent
		// uses for its packet ids, so it matches those packets. The participant is typed with the
		// task entry packet table.
		if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
			yield return new Frame<TaskEntryCategoryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = TaskEntryPacketName,
					TaskEntryCategory =
					{
						Id = GetTaskEntryCategoryCriticalId(Input.CategoryId)
					},
					Participant =
					{
						Type = MigrationDbContextTables.TaskEntryPacket,
						Id = TaskEntryPacketName
					}
				}
			}
			.WithMeta(Input, TargetTimeZone).CreateIfValid();
	}
}
