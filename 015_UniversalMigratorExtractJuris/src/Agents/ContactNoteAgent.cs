using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

using Pks = MigrationDbContextTables;

/// <summary>
/// Each memo of a contact becomes a note on it; as with matter notes, the id joins the contact and
/// the subject.
/// </summary>
internal class ContactNoteAgent : Agent<ContactNote, Include_ContactNote>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactNote Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<NotePacket>
		{
			Original =
			{
				Id = Frame.AggregateId(Pks.ContactPacket, $"{Input.ContactId}", Input.Subject),
				Subject = Input.Subject,
				Description = Input.Description.FromText(),
				Parent = PolymorphicIds.From($"{Input.ContactId}", Pks.ContactPacket),
			},
		}.CreateIfValid();
	}
}
