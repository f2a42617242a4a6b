/*
 * Turns one legacy matter note into a note packet attached to its matter and, when enabled, a link
 * from that note to its note category. Both frames use the same note id.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class MatterNoteAgent : Agent<MatterNote, Include_Any>
{
	public required Include_MatterNote? Include_MatterNote { protected get; init; }

	public required Include_NoteCategoryParticipatingMatterNote? Include_NoteCategoryParticipatingMatterNote { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
	{
		string id = GetMatterNoteId(Input.Id);
		string parentType = MigrationDbContextTables.NotePacket;

		if (Include_MatterNote!.IsEnabled())
		{
			// Inactive notes are still emitted, but with Deleted status instead of being left out.
			PacketStatus status = Input.IsActive ? PacketStatus.Valid : PacketStatus.Deleted;

			yield return new Frame<NotePacket>
			{
				Original =
				{
					Status = status,
					Id = id,
					DisplayOrder = Input.DisplayOrder,
					Description = Input.Description.FromText(),
					Parent = PolymorphicIds.From(
						$"{Input.MatterId}",
						MigrationDbContextTables.MatterPacket
					),
				},
			}.WithMeta(Input, TargetTimeZone!).Create();
		}
		if (Include_NoteCategoryParticipatingMatterNote!.IsEnabled())
		{
			// The link reuses the note id both as its own id and as the participant id, so each
			// note has at most one category link.
			yield return new Frame<NoteCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = id,
					NoteCategory =
					{
						Id = GetNoteCategoryId(Input.CategoryId),
					},
					Participant =
					{
						Type = parentType,
						Id = id,
					},
				},
			}.CreateIfValid();
		}
	}
}
