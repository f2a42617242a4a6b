/*
 * Turns each Court record into up to five packets: a contact, a postal address, a note, a court
 * category membership and a clerk-name custom field value. Each packet is yielded only when its
 * own include switch is enabled. Every packet takes the same court id from Input.Id, and the
 * address, note and custom value point back to that contact through a parent of the ContactPacket
 * table type. The contact is built with Create, while the others use CreateIfValid.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Extract.JalmeVan.Queries;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class CourtAgent
	: Agent<Court, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	/// <summary>
	/// County lookup used by the postal-address step to resolve the region and county ids.
	/// </summary>
	public required CountyCache Counties { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Court Input, QueryExtractorInputContext InputContext)
	{
		// The same id is reused as every packet's Id and as the parent id, which ties all five
		// packets of one court together.
		string CourtId = GetCourtId(Input.Id);
		// The table name is used as the entity type, both in each Parent reference and in the
		// category's Participant.
		string ParticipantEntityType = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled())
			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id = CourtId,
					Kind = ContactPacketKind.Organisation,
					FullName = Input.FullName
				},
				Source =
				{
					Content = SerializeToString(Input.Raw_Content)
				}
			}.Create();

		if (Include_ContactPostalAddress.IsEnabled())
		{
			// Both outputs are nullable and go straight into Region and County without a check.
			GetCounty_ById(Counties, Input.CountyId, out string? CountyRegionId, out string? CountyId);
			yield return new Frame<PostalAddressPacket>
			{
				Original =
				{
					Id = CourtId,
					AttentionTo = Input.Contact_Custom_ClerkName,
					Region = CountyRegionId,
					County = CountyId,
					Parent = PolymorphicIds.From(CourtId, ParticipantEntityType)
				}
			}
			.WithStreets([Input.Address])
			.CreateIfValid();
		}
		if (Include_ContactNote.IsEnabled())
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = CourtId,
					Description = TextMember.FromText(Input.Memo),
					Parent = PolymorphicIds.From(CourtId, ParticipantEntityType)
				}
			}.CreateIfValid();
		if (Include_ContactCategoryParticipatingContact.IsEnabled())
			yield return new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = CourtId,
					ContactCategory = { Id = ContactCategoryPacketNames.Court },
					Participant = { Type = ParticipantEntityType, Id = CourtId }
				}
			}.CreateIfValid();
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// The clerk name here is the same value that the postal address uses as AttentionTo.
			string CustomFieldId = GetStaticCustomFieldDefinitionId(ParticipantEntityType, CustomFieldDefinitionPacketNames.Clerk_Name);
			// The id is prefixed with the custom field id, so it stays distinct from the bare
			// court id that the other packets use.
			yield return new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = Frame.PrefixId(CustomFieldId, CourtId),
					Value = Input.Contact_Custom_ClerkName,
					Parent = PolymorphicIds.From(CourtId, ParticipantEntityType),
					CustomFieldDefinition = { Id = CustomFieldId }
				}
			}.CreateIfValid();
		}
	}
}
