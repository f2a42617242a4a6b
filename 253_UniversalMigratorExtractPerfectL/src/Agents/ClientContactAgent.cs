/*
 * Turns each legacy client contact into up to three packets, each gated by its own include switch:
 * a person contact, a note holding the client's notes, and a link placing the contact in the
 * client contact category. All three are built on the same contact id, so the note's parent and
 * the category participant both point back to the contact packet. Packets are yielded lazily in
 * that order.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;


namespace UniversalMigrator.Extract.PerfectLaw.Agents;


internal class ClientContactAgent
	: Agent<ClientContact, Include_Any>
{
	 public required Include_Contact Include_Contact { protected get; init; }

	 public required Include_ContactNote Include_ContactNote { protected get; init; }

	 public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (ClientContact Input, QueryExtractorInputContext InputContext)
	{
		var Contact_ID = GetClientContactId(Input.Id);
		// The contact packet table name is used both as the note's polymorphic parent type and as
		// the participant type.
		var parent = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			yield return new Frame<ContactPacket>()
			{
				Original =
				{
					Id = Contact_ID,
					Kind = ContactPacketKind.Person,
					ReferenceCode = Input.DisplayNumber,
					FullName = Input.FullName,
				},
			}
			.Create();
		}

		if (Include_ContactNote.IsEnabled())
		{
			// The note id is aggregated from the contact id and the notes noun, giving one note
			// per contact.
			var Activities_ID = Frame.AggregateId(Contact_ID, Nouns.Notes.ToPascalCase());

			var Activities_Text = Input.Notes;

			var Activities_Parent = PolymorphicIds.From(Contact_ID, parent);

			// Only the note goes through CreateIfValid; the contact and category packets use
			// Create.
			yield return new Frame<NotePacket>()
			{
				Original =
				{
					Id = Activities_ID,
					Description = Activities_Text.FromText(),
					Parent = Activities_Parent,
				},
			}
			.CreateIfValid();
		}

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			yield return new Frame<ContactCategoryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId(Contact_ID),
					ContactCategory =
					{
						Id = ContactCategoryPacketNames.Client,
					},
					Participant =
					{
						Type = parent,
						Id = Contact_ID,
					},
				},
			}
			.Create();
		}
	}
}
