/*
 * Turns one legacy contact record into migration packets: a contact packet, three links placing
 * the contact in categories, and a note. Each of the three outputs is emitted only when its
 * include switch is enabled. All ids derive from the contact's Id, so re-running over the same
 * record yields the same ids. The person or company choice depends on a separately built cache of
 * contact details.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract;
using UniversalMigrator.Extract.BelroDex.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelroDex.Agents;

internal class ContactAgent : Agent<Contact, Include_Any>
{
	required public Include_Contact Include_Contact { protected get; init; }
	required public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	required public Include_ContactNote Include_ContactNote { protected get; init; }
	required public ContactDetailCache_ByContact_Best ContactDetails { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		string ContactId = $"{Input.Id}";

		if(Include_Contact.IsEnabled())
		{
			// When the cache has no entry for this contact, the detail stays null, so both names
			// remain null and the kind stays Company.
			ContactDetail? ContactDetail = ContactDetails.ById.TryGetValue(Input.Id, default);

			string? ContactFirstName = default;
			string? ContactLastName  = default;
			ContactPacketKind ContactKind = ContactPacketKind.Company;
			if(ContactDetail != default)
			{
				ContactFirstName = ContactDetail.FirstName;
				ContactLastName  = ContactDetail.LastName;

				// Kind becomes Person only when a detail exists and its first name is non-blank; a
				// detail carrying just a last name still yields Company.
				if(ContactFirstName.IsNotBlank())
				{
					ContactKind = ContactPacketKind.Person;
				}
			}

			Frame<ContactPacket>? Valid_ContactPacket = new Frame<ContactPacket>()
			{
				Original =
				{
					Id = ContactId,
					Kind = ContactKind,
					FullName = Input.FullName,
					FirstName = ContactFirstName,
					LastName = ContactLastName,
				},
			}.Create();
			yield return Valid_ContactPacket;
		}
		
		// The category, type and entity type ids come from the same helpers the category agents
		// use for their own packet ids, so each link matches the packet made from the same legacy
		// Id.
		if(Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			(string Category, string Id)[] ContactCategories =
			[
				(MigrationDbContextTables.ContactCategory,       ContactCategoryId(Input.ContactCategoryId)),
				(MigrationDbContextTables.ContactType,           ContactTypeId(Input.ContactTypeId)),
				(MigrationDbContextTables.ContactEntityType,     EntityTypeId(Input.EntityTypeId)),
			];
			foreach((string Category, string Id) in ContactCategories)
			{
				// Combining the contact id with the table name gives each of the three links per
				// contact its own repeatable id.
				Frame<ContactCategoryParticipatingEntityPacket>? Valid_ContactCategoryParticipatingEntityPacket = new Frame<ContactCategoryParticipatingEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(ContactId, Category),
						ContactCategory = { Id = Id },
						Participant =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = ContactId,
						},
					},
				}.CreateIfValid();
				yield return Valid_ContactCategoryParticipatingEntityPacket;
			}
		}

		if(Include_ContactNote.IsEnabled())
		{
			// The id pairs the contact with the default note kind, so this agent produces at most
			// one note per contact.
			Frame<NotePacket>? Valid_CR_NotePacket = new Frame<NotePacket>()
			{
				Original =
				{
					Id = Frame.AggregateId(ContactId, NotePacketKinds.Default),
					Description = TextMember.FromText(Input.Notes),
					Parent = PolymorphicIds.From(ContactId, MigrationDbContextTables.ContactPacket),
				}
			}.CreateIfValid();
			yield return Valid_CR_NotePacket;
		}
	}
}
