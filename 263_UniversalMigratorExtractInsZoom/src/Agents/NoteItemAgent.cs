/*
 * Turns a legacy note item into a note packet attached to either a contact or a matter. The parent
 * defaults to a contact and switches to a matter when the matter cache holds an entry with a
 * non-empty Id for ParentId. Nothing is yielded when neither include setting accepts the resolved
 * parent kind.
 */
using UniversalMigrator.Storage.PacketTypings;

namespace UniversalMigrator.Extract.InsZoom.Agents;

using Input = Legacy.NoteItem;

internal class NoteItemAgent : Agent<Input, Include_Any>
{
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required Include_MatterNote Include_MatterNote { protected get; init; }

	public required Legacy.MatterCache Matters { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Input Input, QueryExtractorInputContext InputContext)
	{
		var id = GetNoteItemId(Input.Id);

		var parent = MigrationDbContextTables.ContactPacket;
		var parentId = GetContactId(Input.ParentId);

		// A null cache or a missing entry falls through to an empty string, so the parent stays a
		// contact.
		if ((Matters.ById?.TryGetValue(Input.ParentId)?.Id ?? "").IsNotNullOrEmpty())
		{
			parent = MigrationDbContextTables.MatterPacket;
			parentId = GetMatterId(Input.ParentId);
		}

		// The note is skipped only when both include settings reject the parent.
		if (Include_ContactNote.Includes_Parent(parent) is false &&
			 Include_MatterNote.Includes_Parent(parent) is false)
			yield break;

		// Empty text fields are dropped and duplicates removed before joining, so identical texts
		// appear once.
		var description = new[]
				 {
					Input.Description_Txt_1,
					Input.Description_Txt_2,
				 }
				  .WhereIsNotNullOrEmpty()
				  .Distinct()
				  .JoinLine(LineBreakDepth: 1);

		var result = new Frame<NotePacket>
		{
			Original =
			{
				Status = Input.IsActive
						 ? PacketStatus.Active
						 : PacketStatus.Archived,
				Id = id,
				Description =
				{
					Html = Input.Description_HTML,
					Text = description,
				},
				Parent = PolymorphicIds.From(parentId, parent),
			},
		}.WithMeta(Input, TargetTimeZone).CreateIfValid();

		if (result is not null)
			yield return result;
	}
}
