/*
 * Turns one vendor address row into up to four packets attached to the vendor's contact: a postal
 * address, a work phone, a fax and a work email. Each kind is emitted only when its own Include
 * option is enabled. Every packet is built through CreateIfValid rather than Create, and all of
 * them share one parent reference to the contact packet table.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Agents.FlagOption<UniversalMigrator.Agents.Include_Any>;
using static UniversalMigrator.Storage.AddressPacketLocation;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using static UniversalMigrator.Storage.PhoneAddressPacketKind;
using static UniversalMigrator.Storage.PolymorphicIds;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class VendorContactAddressAgent
	: Agent<VendorContactAddress, Include_Any>
{
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(VendorContactAddress Input, QueryExtractorInputContext InputContext)
	{
		// The address id combines both parts of the row's composite key, and the phone and email
		// ids below are derived from it in turn.
		var id = Frame.AggregateId(Input.Id.Item1, Input.Id.Item2);
		// Uses the same GetVendorContactId helper that VendorContactAgent applies to the vendor's
		// own Id, so these packets point at the contact packet built there.
		var parentId = GetVendorContactId(Input.VendorId);
		var parentType = MigrationDbContextTables.ContactPacket;

		if(Include_ContactPostalAddress.IsEnabled())
			yield return new Frame<PostalAddressPacket>()
			{
				Original =
				{
					Id = id,
					AttentionTo = new[]
					{
						Input.Address1_AttentionTo
					}
					.WhereIsNotBlank()
					.Coalesce(),
					Parent = From(parentId, parentType)
				}
			}
			.WithStreets(
				[
					Input.Address1_Line1,
					Input.Address1_Line2,
					Input.Address1_Line3,
					Input.Address1_Line4
				])
			.CreateIfValid();

		// Work phone and fax share location Work and display order 1, so appending each code to
		// the address id is what keeps their ids distinct: AggregateId(id, VendorWorkPhone) versus
		// AggregateId(id, VendorFax).
		if(Include_ContactPhoneNumber.IsEnabled())
			foreach(var (vendorPhoneCode, phoneNumber, location, kind, displayOrder) in new[]
			{
				(PerfectLawCodeNames.VendorWorkPhone, Input.Phone_Work, AddressPacketLocation.Work, Phone, 1),
				(PerfectLawCodeNames.VendorFax, Input.Phone_Fax, AddressPacketLocation.Work, Fax, 1)
			})
				yield return new Frame<PhoneAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(id, vendorPhoneCode),
						Kind = kind,
						DisplayOrder = displayOrder,
						Location = location,
						PhoneNumber = phoneNumber,
						Parent = From(parentId, parentType)
					}
				}
				.CreateIfValid();

		// A single-entry table in the same shape as the phone loop; its packet id is the address
		// id plus the work-email code.
		if(Include_ContactEmailAddress.IsEnabled())
			foreach(var (vendorEmailCode, emailAddress, location, displayOrder) in new[]
			{
				(PerfectLawCodeNames.VendorWorkEmail, Input.Email_Work, AddressPacketLocation.Work, 1)
			})
				yield return new Frame<EmailAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(id, vendorEmailCode),
						DisplayOrder = displayOrder,
						Location = location,
						Value = emailAddress,
						Parent = From(parentId, parentType)
					}
				}
				.CreateIfValid();
	}
}
