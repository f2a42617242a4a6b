/*
 * Maps each link between a contact category and a contact into a participating-entity packet that
 * points at the category and names the contact as a secondary participant, emitting it only when
 * this link type is included.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;


internal class ContactCategoryParticipatingContactAgent : Agent<ContactCategoryParticipatingContact, Include_Any>
{
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactCategoryParticipatingContact Input, QueryExtractorInputContext InputContext)
	{
		var NewContactCategoryParticipatingContact = new Frame<ContactCategoryParticipatingEntityPacket>();
		NewContactCategoryParticipatingContact.Original.Id                  = GetContactCategoryParticipatingContactId(Input.Id);
		NewContactCategoryParticipatingContact.Original.ContactCategory.Id =
			GetContactCategoryId(Input.ContactCategoryId);
		// The participant is tagged with the contact packet table name, which pairs with the
		// contact id set on the next line.
		NewContactCategoryParticipatingContact.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
		NewContactCategoryParticipatingContact.Original.Participant.Id   = GetContactId(Input.ContactId);
		NewContactCategoryParticipatingContact.Original.Participant.Kind =
			$"{ContactCategoryParticipatingContactKind.Secondary}";
		// The frame is filled either way, but when the include setting is off nothing is yielded
		// and the input row produces no output.
		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			yield return NewContactCategoryParticipatingContact.Create();
		}
	}
}
