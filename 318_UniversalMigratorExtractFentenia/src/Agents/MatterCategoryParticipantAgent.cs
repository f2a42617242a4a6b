/*
 * Turns each related-matter row into at most one category-participant packet, which places the
 * child matter in the category derived from the parent matter. Nothing is yielded when the
 * category-participation include switch is off.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Fentenia.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

internal class MatterCategoryParticipantAgent : Agent<MatterRelatedMatter, Include_Any>
{
	public required Include_MatterCategoryParticipatingMatter
		Include_MatterCategoryParticipatingMatter
	{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterRelatedMatter Input,
		QueryExtractorInputContext InputContext)
	{
		var id
			= GetMatterParticipantId(Input.Id);

		if (Include_MatterCategoryParticipatingMatter.IsEnabled())
		{
			var matterCategoryId
				= GetMatterCategoryId(Input.MatterIdParent);

			// Holds a single entry, the child matter with display order 2, so each input row
			// produces one packet.
			var categoryChildren
				= new[]
				{
					(Input.MatterIdChild,
						kind: MatterCategoryParticipatingEntityPacketKind.Child,
						displayOrder: 2),
				};

			foreach (var (categoryChildId, kind, displayOrder) in categoryChildren)
			{
				var participant
					= Frame.CreateEmpty<MatterCategoryParticipatingEntityPacket>()
						.With(it =>
						{
							// The packet id combines the participant id, the kind and the display
							// order text, giving each kind and order of a row its own id.
							it.Id = Frame.AggregateId(id, kind, $"{displayOrder}");
							it.DisplayOrder = displayOrder;

							it.MatterCategory.Id = matterCategoryId;
						});

				participant.Original.Participant.Type = MigrationDbContextTables.MatterPacket;

				participant.Original.Participant.Id = $"{categoryChildId}";
				participant.Original.Participant.Kind = kind;

				yield return FrameExtensions.CreateIfValid(participant);
			}
		}
	}
}
