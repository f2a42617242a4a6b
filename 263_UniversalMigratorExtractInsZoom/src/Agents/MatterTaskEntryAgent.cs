/*
 * Turns one legacy matter task entry into up to two packets: the task entry itself and its link to
 * a matter, each gated by its own include setting. Both packets use the same id derived from the
 * legacy Id. Each frame gets metadata from the input and is yielded only when CreateIfValid
 * returns a non-null result.
 */
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage.PacketTypings;

namespace UniversalMigrator.Extract.InsZoom.Agents;

using Input = Legacy.MatterTaskEntry;

internal class MatterTaskEntryAgent : Agent<Input, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }

	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Input Input, QueryExtractorInputContext InputContext)
	{
		var id = GetMatterTaskEntryId(Input.Id);

		if (Include_TaskEntry.IsEnabled())
		{
			// Merges the three description fields: empty values are dropped, exact duplicates are
			// removed, and the rest are joined with line breaks. For example, if Description
			// equals Description_Comment, that text appears once.
			var description = new[]
					 {
						Input.Description,
						Input.Description_Long,
						Input.Description_Comment,
					 }
					  .WhereIsNotNullOrEmpty()
					  .Distinct()
					  .JoinLine(LineBreakDepth: 1);

			// Every status other than Completed becomes Open.
			var stage = Input.MatterTaskEntryStatus == MatterTaskEntryStatus.Completed
					? TaskEntryPacketStage.Complete
					: TaskEntryPacketStage.Open;

			var result = new Frame<TaskEntryPacket>
			{
				Original =
				{
					Id = id,
					Stage = stage,
					Description = { Text = description },
					Completed = { At = Input.Date_Completed.WithTimeZone(TargetTimeZone.Value) },
					Due = { At = Input.Date_Due.WithTimeZone(TargetTimeZone.Value) },
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();

			if (result is not null)
				yield return result;
		}

		if (Include_TaskEntryRelatedMatter.IsEnabled())
		{
			// The related entity always points at the matter packet table, keyed by the legacy
			// MatterId.
			var relatedMatterId = GetMatterId(Input.MatterId);
			var relatedTo = MigrationDbContextTables.MatterPacket;

			var result = new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = id,
					TaskEntry = { Id = id },
					RelatedTo = PolymorphicIds.From(relatedMatterId, relatedTo),
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserId(Input.Created_By)),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserId(Input.Updated_By)),
					},
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();

			if (result is not null)
				yield return result;
		}
	}
}
