/*
 * Converts each note into a note packet attached to a matter or to a contact, depending on the
 * type of its owning name. Each branch has its own include switch. When a branch's switch is off,
 * the note yields nothing rather than falling through to the other branch.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.SyleTec.Agents;

class NoteAgent : Agent<Note, Include_Any>
{
	
	public required NameCache Names { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Note Input, QueryExtractorInputContext InputContext)
	{
		var ItemId = $"{Input.Id}";
		// A name id missing from the cache gives null, which is not equal to Matter, so the note
		// takes the contact path.
		bool IsMatter = Names.ById.TryGetValue(Input.NameId)?.Type == NameType.Matter;
		if (IsMatter && Include_MatterNote.IsEnabled())
			yield return new NotePacket()
			{
				Id = ItemId,
				Subject = Input.Subject,
				
				Description = TextMember.FromText(Input.Description),
				Parent = PolymorphicIds.From(NameId(Input.NameId), MigrationDbContextTables.MatterPacket)
			}.WithMeta(Input)
			.Create();

		else if (!IsMatter && Include_ContactNote.IsEnabled())
			yield return new NotePacket()
			{
				Id = ItemId,
				Subject = Input.Subject,
				
				Description = TextMember.FromText(Input.Description),
				Parent = PolymorphicIds.FromContact(NameId(Input.NameId))
			}.WithMeta(Input)
			.Create();
	}
}
