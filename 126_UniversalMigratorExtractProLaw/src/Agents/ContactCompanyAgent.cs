/*
 * Turns each cached company record into a company-kind contact frame, but only when contact
 * extraction is enabled and the contacts cache holds no contact under the same id. Otherwise the
 * company yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents.Scopes;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class ContactCompanyAgent : Agent<ContactCompany, Include_Any> {
	
	public required Include_Contact Include_Contact { protected get; init; }
	public required ContactCompanyCache Cache { protected get; init; }
	public required ContactCache Contacts { protected get; init; }
	
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ContactCompany Input, QueryExtractorInputContext InputContext) {
		string Id = Input.Id;
		// A company id and a contact id are looked up as the same key, so a hit in the contacts
		// cache suppresses output for this company.
		var Source = Contacts.ById.TryGetValue(Input.Id, default(Contact?));
		if (Include_Contact.IsEnabled() && Source is null)
			yield return FrameExtensions.Create(new Frame<ContactPacket> {
				Original = {
					Id = Id,
					Kind = ContactPacketKind.Company,
					FullName = Input.Name,
				},
			});
	}

	protected override IAsyncEnumerable<ContactCompany> GetItemsAsync(System.Threading.CancellationToken Token) => Cache;
}
