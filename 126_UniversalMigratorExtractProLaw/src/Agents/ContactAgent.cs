/*
 * Yields up to two frames per legacy contact row, each under its own include option: the contact
 * itself and its category link. One company test decides both the packet kind and which name fills
 * FullName.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Agents;

/// <summary>
/// Turns each legacy contact into a contact record, a person unless it carries only a company
/// name, and links it to its contact category.
/// </summary>
internal class ContactAgent : Agent<Contact, Include_Any> {
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext) {
		string Id = Input.Id;
		// A row is a company only if its first and last names are both blank and a company name is
		// present; a row with a first name and a company name stays a person.
		bool IsCompany = Input.FirstName.IsBlank() && Input.LastName.IsBlank() && Input.CompanyName.IsNotBlank();
		if (Include_Contact.IsEnabled())
			yield return FrameExtensions.Create(new Frame<ContactPacket> {
				Original = {
					Id = Id,
					Kind = IsCompany ? ContactPacketKind.Company : ContactPacketKind.Person,
					Prefix = Input.Prefix ?? string.Empty,
					FirstName = Input.FirstName ?? string.Empty,
					MiddleName = Input.MiddleName ?? string.Empty,
					LastName = Input.LastName ?? string.Empty,
					Suffix = Input.Suffix ?? string.Empty,
					Title = Input.Title ?? string.Empty,
					FullName = (IsCompany ? Input.CompanyName : Input.FullName) ?? string.Empty,
				},
			});
		// The link id joins the category and the contact id. Its participant points at the contact
		// table under the same id as the contact packet.
		if (Include_ContactCategoryParticipatingContact.IsEnabled() && Input.ContactCategory.IsNotBlank())
			yield return FrameExtensions.Create(new Frame<ContactCategoryParticipatingEntityPacket> {
				Original = {
					Id = Frame.AggregateId(Input.ContactCategory, Id),
					ContactCategory = { Id = Input.ContactCategory },
					Participant = {
						Type = MigrationDbContextTables.ContactPacket,
						Id = Id,
					},
				},
			});
	}
}
