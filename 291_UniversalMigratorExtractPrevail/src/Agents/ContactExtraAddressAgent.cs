/*
 * Turns each legacy contact extra-address row into at most one web, email or phone packet frame,
 * parented to its contact through the contact packet table. The packet built depends on the row's
 * type and on whether the matching include switch is enabled. A row that matches no enabled branch
 * yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class ContactExtraAddressAgent : Agent<ContactExtraAddress, Include_Any>
{
	public required Include_ContactWebAddress Include_ContactWebAddress
	{
		protected get;
		init;
	}

	public required Include_ContactEmailAddress Include_ContactEmailAddress
	{
		protected get;
		init;
	}

	public required Include_ContactPhoneNumber Include_ContactPhoneNumber
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactExtraAddress Input, QueryExtractorInputContext InputContext)
	{
		string id = Input.Id;
		string contactId = Input.ContactId;
		string contactPacket = MigrationDbContextTables.ContactPacket;
		// The label is parsed once for the location, and all three branches share it. For phones,
		// the label is also parsed for the kind.
		AddressPacketLocation addressPacketLocation = AddressPacketLocations.Parse(Input.Label);
		if (Include_ContactWebAddress.IsEnabled() && Input.Type == ContactExtraAddressType.Web)
		{
			// Only web packets carry the label as a subject.
			yield return new Frame<WebAddressPacket>
			{
				Original =
				{
					Id = id,
					Subject = Input.Label,
					Location = addressPacketLocation,
					IsPrimary = Input.IsPrimary,
					Value = Input.Value,
					Parent = PolymorphicIds.From(contactId, contactPacket),
				},
			}.CreateIfValid();
		}
		else if (Include_ContactEmailAddress.IsEnabled() && Input.Type == ContactExtraAddressType.Email)
		{
			yield return new Frame<EmailAddressPacket>
			{
				Original =
				{
					Id = id,
					Location = addressPacketLocation,
					IsPrimary = Input.IsPrimary,
					Value = Input.Value,
					Parent = PolymorphicIds.From(contactId, contactPacket),
				},
			}.CreateIfValid();
		}
		else if (Include_ContactPhoneNumber.IsEnabled() && (Input.Type == default || Input.Type == ContactExtraAddressType.Phone))
		{
			// Rows reach this branch with type Phone or with the type's default value, so untyped
			// rows are treated as phone numbers.
			PhoneAddressPacketKind phoneKind = PhoneAddressPacketKinds.Parse(Input.Label);
			yield return new Frame<PhoneAddressPacket>
			{
				Original =
				{
					Id = id,
					Kind = phoneKind,
					Location = addressPacketLocation,
					IsPrimary = Input.IsPrimary,
					PhoneNumber = Input.Value,
					Extension = Input.Extension,
					Parent = PolymorphicIds.From(contactId, contactPacket),
				},
			}.CreateIfValid();
		}
	}
}
