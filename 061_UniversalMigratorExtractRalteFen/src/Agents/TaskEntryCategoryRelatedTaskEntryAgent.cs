/*
 * Converts each legacy record that tags a task entry into a packet linking a task-entry category
 * to that task entry as a participant. The record's TagId becomes the category's lookup-code id,
 * and RelatedToId becomes the participant's task-entry id. The packet's own id is derived from the
 * record's id. When the include switch is off, the record yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;
using System;
using System.Collections.Generic;
using System.Collections.Frozen;

namespace UniversalMigrator.Extract.RalteFen.Agents;

using Include_Any = UniversalMigrator.Agents.Include_Any;

internal class TaskEntryCategoryRelatedTaskEntryAgent : Agent<TaskEntryCategoryRelatedTaskEntry, Include_Any>
{
	public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
	public required UserCache_ByUserName UserCache { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryCategoryRelatedTaskEntry Input, QueryExtractorInputContext InputContext)
	{
		var TaskEntryCategoryParticipatingTaskEntryId = GetTaskEntryCategoryRelatedTaskEntryId(Input.Id);

		if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled())
		{
			var TaskEntryCategoryId = GetLookUpCodeId(Input.TagId);
			var ParticipatingTaskEntryId = GetTaskEntryId(Input.RelatedToId);
			
			var TaskEntryCategoryParticipatingTaskEntry = new Frame<TaskEntryCategoryParticipatingEntityPacket>
			{
				Original = {
					Id = TaskEntryCategoryParticipatingTaskEntryId,
					TaskEntryCategory = {
						Id = TaskEntryCategoryId 
					},
					Participant = {
						Type = MigrationDbContextTables.TaskEntryPacket,
						Id = ParticipatingTaskEntryId
					},
				}
			}.CreateIfValid();
			
			yield return TaskEntryCategoryParticipatingTaskEntry;
		}
	}
}
