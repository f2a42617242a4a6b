/*
 * Converts a parent-child contact relation into a related-entity packet in which the parent
 * contact is marked as a group and the child contact as its group member.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;


internal class ContactRelatedContactAgent : Agent<ContactRelatedContact, Include_Any>
{

	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactRelatedContact Input, QueryExtractorInputContext InputContext)
	{
		var    NewItem    = new Frame<ContactRelatedEntityPacket>();
		string ParentKind = ContactRelatedEntityPacketKind.Group;
		// Both ends reference contacts, so this one table name serves as the type of both parent
		// and child.
		string ParentType = MigrationDbContextTables.ContactPacket;
		NewItem.Original.Id           = GetContactParticipatingContactId(Input.Id);
		NewItem.Original.Parent.Type  = ParentType;
		NewItem.Original.Parent.Id    = GetContactId(Input.ParentContactId);
		NewItem.Original.Parent.Kind  = ParentKind;
		NewItem.Original.Parent.Role  = ParentKind;
		NewItem.Original.Child.Type   = ParentType;
		NewItem.Original.Child.Id     = GetContactId(Input.ChildContactId);
		NewItem.Original.Child.Kind   = ContactRelatedEntityPacketKind.GroupMember;
		NewItem.Original.Child.Role   = ContactRelatedEntityPacketKind.GroupMember;
		// Self-links are dropped: a row whose parent and child contact ids are equal, such as 5
		// and 5, yields nothing even when the relation type is included.
		if (Include_ContactRelatedContact.IsEnabled() && Input.ParentContactId != Input.ChildContactId)
		{
			yield return NewItem.Create();
		}
	}
}
