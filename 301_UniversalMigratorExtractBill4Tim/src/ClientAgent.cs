/*
 * Turns each Bill4Time client from the injected cache into a contact frame and postal address,
 * phone and email frames. Each frame is emitted only when its include switch is enabled, so a
 * client yields up to four frames. All of them share one id derived from the client id. The three
 * address frames point back to the contact through a polymorphic parent.
 */
namespace UniversalMigrator.Extract.Bill4Time.Agents;
using Common.Bill4Time;
using Connectivity.Bill4Time;
using UniversalMigrator.Agents;
using Storage;

/// <summary>Transforms clients to packets.</summary>
internal class ClientAgent : Agent<ClientJson, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required ClientApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientJson Input, QueryExtractorInputContext InputContext)
	{
		// Computed once so the contact and all three address frames carry the same id, with the
		// address frames naming the contact through Parent.
		var ContactId = ClientContactId(Input.Id);
		// Used only as the parent table passed to PolymorphicIds.From in the address frames below.
		var Contact = MigrationDbContextTables.ContactPacket;

		if (Include_Contact.IsEnabled(false))
		{
			// Splits the single client name into kind, prefix, first, middle, last and suffix
			// parts, while the unsplit name is still kept as FullName.
			ContactPacket.ParseName(Input.ClientName, out var ContactKind, out var ContactPrefix, out var ContactFirstName, out var ContactMiddleName, out var ContactLastName, out var ContactSuffix);
			// This is the only frame built with Create rather than CreateIfValid, and the only one
			// that stores the serialized client as its source content.
			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Status = Status(Input.Status),
					Id = ContactId,
					Kind = ContactKind,
					ReferenceCode = Input.CustomId.Coalesce(),
					FullName = Input.ClientName.Coalesce(),
					Prefix = ContactPrefix,
					FirstName = ContactFirstName,
					MiddleName = ContactMiddleName,
					LastName = ContactLastName,
					Suffix = ContactSuffix,
					Created = { At = Input.CreationDate },
				},
				Source = { Content = Serialize(Input) },
			}.Create();
		}

		// The three address lines are passed together as a list through WithStreets instead of
		// being set as separate fields.
		if (Include_ContactPostalAddress.IsEnabled(false))
		{
			yield return new Frame<PostalAddressPacket>
			{
				Original =
				{
					Id = ContactId,
					AttentionTo = Input.BillingName.Coalesce(),
					City = Input.City.Coalesce(),
					Region = Input.State.Coalesce(),
					PostalCode = Input.PostalCode.Coalesce(),
					Country = Input.Country.Coalesce(),
					Parent = PolymorphicIds.From(ContactId, Contact),
				},
			}
				.WithStreets([Input.Address1.Coalesce(), Input.Address2.Coalesce(), Input.Address3.Coalesce()])
				.CreateIfValid();
		}

		if (Include_ContactPhoneNumber.IsEnabled(false))
		{
			yield return new Frame<PhoneAddressPacket>
			{
				Original =
				{
					Id = ContactId,
					Kind = PhoneAddressPacketKind.Phone,
					Location = AddressPacketLocation.Work,
					PhoneNumber = Input.Phone.Coalesce(),
					Parent = PolymorphicIds.From(ContactId, Contact),
				},
			}.CreateIfValid();
		}

		if (Include_ContactEmailAddress.IsEnabled(false))
		{
			yield return new Frame<EmailAddressPacket>
			{
				Original =
				{
					Id = ContactId,
					Location = AddressPacketLocation.Work,
					Value = Input.Email.Coalesce(),
					Parent = PolymorphicIds.From(ContactId, Contact),
				},
			}.CreateIfValid();
		}
	}

	/// <summary>
	/// The injected ClientApiCache is itself the async stream of clients and is returned as is.
	/// </summary>
	protected override IAsyncEnumerable<ClientJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
