/*
 * Converts each cached matter process entry step into its own task entry, plus optional links to
 * its matter and to a task category. All frames share the id from GetMatterProcessEntryStepId. The
 * category lookup reads the parent entry from MatterProcessEntryCache, so that cache must already
 * hold the parent entries for the fallback to work.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

using UniversalMigrator.Extract.Prevail.Legacy;

internal class MatterProcessEntryStepAgent : Agent<MatterProcessEntryStep, Include_Any>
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

	public required MatterProcessEntryStepCache Cache
	{
		protected get;
		init;
	}
	public required MatterProcessEntryCache MatterProcessEntryCache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterProcessEntryStep Input,
		QueryExtractorInputContext InputContext)
	{
		var id     = GetMatterProcessEntryStepId(Input.Id);
		var tables = MigrationDbContextTables.TaskEntryPacket;

		if (FlagOptions.IsEnabled(Include_TaskEntry, false))
		{
			// Status is Inactive only when the step is neither complete nor current. For example,
			// IsComplete false with IsCurrent true stays Active, and IsComplete true with
			// IsCurrent false also stays Active.
			var status = PacketStatus.Active;

			if (Input.IsComplete == false && Input.IsCurrent == false)
				status = PacketStatus.Inactive;

			yield return new Frame<TaskEntryPacket>
			{
				Original =
				{
					Status      = status,
					Id          = id,
					Stage       = Input.IsComplete ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.Active,
					Subject     = Input.Subject,
					Description = TextMember.FromText(Input.Description),
					Due         =
					{
						At = Input.Due_At.WithTimeZone(TargetTimeZone.Value)
					}
				}
			}.WithMeta(Input).Create();
		}

		// Links the step's task entry to its matter, in the same way as for the parent entry.
		if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter, false))
		{
			var matterId = Input.MatterId;
			var tables2  = MigrationDbContextTables.MatterPacket;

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

		if (FlagOptions.IsEnabled(Include_TaskEntryCategoryParticipatingTaskEntry, false))
		{
			// The parent entry may be absent from the cache, so process can be null, and `?.` then
			// passes a null ProcessEntryId.
			var process = MatterProcessEntryCache.ById.TryGetValue(Input.MatterProcessEntryId);
			// Blank ids are dropped first, then Coalesce picks between the remaining ids. The
			// step's own process step id is listed first, and the parent's process entry id is the
			// fallback. For example, a blank step id leaves only the parent's category id.
			var categoryId =
				new[] { GetProcessEntryStepId(Input.ProcessEntryStepId), GetProcessEntryId(process?.ProcessEntryId) }
					.WhereIsNotBlank()
					.Coalesce();

			// Joins the step's task entry, as a participant typed by the task-entry table, to the
			// chosen category.
			yield return new Frame<TaskEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = id,
					TaskEntryCategory =
					{
						Id = categoryId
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
	/// Items come straight from the injected step cache, so Token is not used here.
	/// </summary>
	protected override IAsyncEnumerable<MatterProcessEntryStep> GetItemsAsync(CancellationToken Token) => Cache;
}
