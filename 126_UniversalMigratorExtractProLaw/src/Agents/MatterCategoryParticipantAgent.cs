/*
 * Turns each legacy category-participant row into a link that adds the row's second matter, as a
 * Child, to the category owned by its first matter.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class MatterCategoryParticipantAgent : Agent<MatterCategoryParticipant, Include_Any>
{
	public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCategoryParticipant Input, QueryExtractorInputContext InputContext)
	{
		var CategoryParticipantId = GetMatterCategoryParticipantId(Input.Id);

		if (Include_MatterCategoryParticipatingMatter.IsEnabled())
			foreach (var (Rank, MatterId, ParticipantType) in new[]
			         {
				         (2, Input.MatterId_2, MatterCategoryParticipatingEntityPacketKind.Child)
			         })
			{
				var it = new Frame<MatterCategoryParticipatingEntityPacket>();
				// The id is this row's category participant id suffixed with the rank, which also
				// sets the display order; the array holds one entry, rank 2, for MatterId_2.
				it.Original.Id = Frame.AggregateId(CategoryParticipantId, $"{Rank}");
				it.Original.DisplayOrder = Rank;
				it.Original.MatterCategory.Id = GetMatterCategoryId(Input.MatterId_1);
				it.Original.Participant.Type = MigrationDbContextTables.MatterPacket;
				it.Original.Participant.Id = MatterId;
				it.Original.Participant.Kind = ParticipantType;
				yield return it.CreateIfValid();
			}
	}
}
