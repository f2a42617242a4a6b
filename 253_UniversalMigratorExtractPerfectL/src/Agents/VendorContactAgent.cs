/*
 * Turns one vendor row into a vendor-kind contact packet and a packet placing that contact in the
 * Vendor contact category, each gated by its own Include option.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.FlagOption<UniversalMigrator.Agents.Include_Any>;
using static UniversalMigrator.Storage.AddressPacketLocation;
using static UniversalMigrator.Storage.ContactCategoryPacketNames;
using static UniversalMigrator.Storage.ContactPacketKind;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using static UniversalMigrator.Storage.PhoneAddressPacketKind;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class VendorContactAgent
	: Agent<VendorContact, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(VendorContact Input, QueryExtractorInputContext InputContext)
	{
		// VendorContactAddressAgent runs VendorId through this same helper for its parent id, so
		// the address packets attach to this contact.
		var id = GetVendorContactId(Input.Id);

		// Unlike the address packets, the contact is built with Create, not CreateIfValid.
		if(Include_Contact.IsEnabled())
			yield return new Frame<ContactPacket>()
			{
				Original =
				{
					Id = id,
					Kind = ContactPacketKind.Vendor,
					ReferenceCode = Input.ReferenceCode,
					FullName = Input.FullName,
				}
			}
			.Create();

		// The category link's id is derived from the contact id alone, and its participant names
		// the contact packet table and that same id.
		if(Include_ContactCategoryParticipatingContact.IsEnabled())
			yield return new Frame<ContactCategoryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId(id),
					ContactCategory = { Id = ContactCategoryPacketNames.Vendor },
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = id
					}
				}
			}
			.Create();
	}
}
