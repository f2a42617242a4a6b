/*
 * Converts each cached matter process entry into task-entry packets for migration, emitting up to
 * three frames per entry, each gated by its own include flag. All frames share one id from
 * GetMatterProcessEntryId, so the task entry, its matter link and its category link refer to the
 * same record. The entry's completion stage depends on the step cache, which must hold this
 * entry's id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

using UniversalMigrator.Extract.Prevail.Legacy;

internal class MatterProcessEntryAgent : Agent<MatterProcessEntry, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry
	{
		protected get;
		init;
	}
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter
	{
		protected get;
		init;
	}
	public required Include_TaskEntryCategoryParticipatingTaskEntry
		Include_TaskEntryCategoryParticipatingTaskEntry
	{
		protected get;
		init;
	}

	public required MatterProcessEntryCache Cache
	{
		protected get;
		init;
	}
	public required MatterProcessEntryStepCache_ByMatterProcessEntryId
		MatterProcessEntryStepCache_ByMatterProcessEntryId
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterProcessEntry Input,
		QueryExtractorInputContext InputContext)
	{
		// The same id serves as the task entry id, the related-entity packet id and the
		// participant id in all three frames below.
		var id     = GetMatterProcessEntryId(Input.Id);
		var tables = MigrationDbContextTables.TaskEntryPacket;

		if (FlagOptions.IsEnabled(Include_TaskEntry, false))
		{
			// Stage is Active when any step is incomplete and Completed otherwise, so an entry
			// whose step list is empty counts as Completed.
			var steps = MatterProcessEntryStepCache_ByMatterProcessEntryId.ByIds[Input.Id];
			yield return new Frame<TaskEntryPacket>
			{
				Original =
				{
					Id          = id,
					Stage = steps.Any(x => !x.IsComplete)
						? TaskEntryPacketStage.Active
						: TaskEntryPacketStage.Completed,
					Subject     = Input.Subject,
					Description = TextMember.FromText(Input.Description)
				}
			}.WithMeta(Input).Create();
		}

		// Links the task entry to its matter through a polymorphic id typed by the matter table.
		if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter, false))
		{
			var  matterId = Input.MatterId;
			var  tables2  = MigrationDbContextTables.MatterPacket;

			yield return new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = id,
					TaskEntry =
					{
						Id = id
					},
					RelatedTo = PolymorphicIds.From(matterId, tables2)
				}
			}.Create();
		}

		// Joins the task entry, as a participant typed by the task-entry table, to the category
		// built from its process entry id.
		if (FlagOptions.IsEnabled(Include_TaskEntryCategoryParticipatingTaskEntry, false))
		{
			yield return new Frame<TaskEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = id,
					TaskEntryCategory =
					{
						Id = GetProcessEntryId(Input.ProcessEntryId)
					},
					Participant =
					{
						Type = tables,
						Id   = id
					}
				}
			}.Create();
		}
	}

	/// <summary>
	/// Items come straight from the injected cache, so Token is not used here.
	/// </summary>
	protected override IAsyncEnumerable<MatterProcessEntry> GetItemsAsync(CancellationToken Token) => Cache;
}
