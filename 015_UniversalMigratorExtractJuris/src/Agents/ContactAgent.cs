using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

using Pks = MigrationDbContextTables;

/// <summary>
/// Converts one client into a contact with its phone and fax, its referral source and point of
/// contact as the custom fields that the static data agent defines, and its place in the client
/// category; each kind is emitted only when its include switch is on, as the vendor agent does.
/// </summary>
internal class ContactAgent : Agent<Contact, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		// Matters and addresses name the client by its number as text.
		var Id = $"{Input.Id}";
		var ParentType = Pks.ContactPacket;

		if (Include_Contact.IsEnabled())
		{
			ContactPacket.ParseName(Input.Name, out var Kind, out var Prefix, out var FirstName, out var MiddleName, out var LastName, out var Suffix);

			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id = Id,
					Kind = Kind,
					ReferenceCode = Input.Code,
					FullName = Input.Name,
					Prefix = Prefix,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Suffix = Suffix,
					Created = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value) },
				},
			}.Create();
		}

		// The phone and the fax each get their kind in the id, so both can stand.
		if (Include_ContactPhoneNumber.IsEnabled())
			foreach (var (Kind, Number) in new[] { (PhoneAddressPacketKind.Phone, Input.PhoneNumber), (PhoneAddressPacketKind.Fax, Input.FaxNumber) })
				yield return new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, $"{Kind}"),
						Kind = Kind,
						Location = AddressPacketLocation.Work,
						PhoneNumber = Number,
						Parent = PolymorphicIds.From(Id, ParentType),
					},
				}.CreateIfValid();

		if (Include_ContactCustomFieldValue.IsEnabled())
			foreach (var (Name, Value) in new[]
			{
				(CustomFieldDefinitionPacketNames.Referral_Source, Input.ReferralSource),
				(CustomFieldDefinitionPacketNames.PrimaryPointOfContact_Name, Input.PrimaryPointOfContact_Name),
			})
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, ParentType, Name),
						Value = Value,
						Parent = PolymorphicIds.From(Id, ParentType),
						CustomFieldDefinition = { Id = GetStaticCustomFieldDefinitionId(ParentType, Name) },
					},
				}.CreateIfValid();

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			var ContactCategoryId = GetStaticContactCategoryId(ContactCategoryPacketNames.Client);

			yield return new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Id, ContactCategoryId),
					ContactCategory = { Id = ContactCategoryId },
					Participant =
					{
						Type = ParentType,
						Id = Id,
					},
				},
			}.CreateIfValid();
		}
	}
}
