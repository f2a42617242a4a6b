/*
 * Converts one PhoneAddress record into a phone-number, web-address or email-address packet,
 * chosen by its value type and gated by the matching include flag. Shared details (type subject,
 * location, kind, combined subject) are derived once before branching. The value types are
 * mutually exclusive, so each input yields at most one packet. Each packet is parented to the
 * record's contact.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class PhoneAddressAgent : Agent<PhoneAddress, Include_Any>
{
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required PhoneTypeCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (PhoneAddress Input, QueryExtractorInputContext InputContext)
	{
		var OriginalId = GetPhoneAddressId(Input.Id);
		// Unknown value types are treated as phone numbers, so they are emitted under the
		// phone-number flag rather than dropped.
		var IsPhoneNumber = Input.ValueType is PhoneAddressType.Phone or PhoneAddressType.Unknown;
		var IsEmailAddress = Input.ValueType is PhoneAddressType.Email;
		var IsWebAddress = Input.ValueType is PhoneAddressType.Website;

		// A missing cache map or an unknown Type_Id leaves TypeSubject null instead of throwing.
		var TypeSubject = Cache.ById?.TryGetValue(Input.Type_Id)?.Subject;
		var Location = AddressPacketLocations.Parse(TypeSubject);
		var Kind = PhoneAddressPacketKinds.Parse(TypeSubject);
		// Phone packets default to Work when the type subject gives no recognizable kind.
		Kind = Kind is PhoneAddressPacketKind.Unspecified ? PhoneAddressPacketKind.Work : Kind;
		// Type subject and note are de-duplicated before joining, so a type "Mobile" with note
		// "Mobile" becomes just "Mobile".
		var Subject = new string?[] { TypeSubject, Input.Note }.WhereIsNotBlank().Distinct().JoinDash();

		if (FlagOptions.IsEnabled(Include_ContactPhoneNumber) && IsPhoneNumber)
		{
			var PhoneNumber = FormatPhoneNumber(Input.Value_Number);

			var xPhoneAddress = new Frame<PhoneAddressPacket>()
			{
				Original =
				{
					Id = OriginalId,
					Kind = Kind,
					ReferenceCode = Input.Name,
					Subject = Subject,
					Location = Location,
					IsPrimary = Input.IsPrimary,
					PhoneNumber = PhoneNumber,
					Extension = Input.Extension,
					Parent = PolymorphicIds.FromContact(GetContactId(Input.Contact_Id)),
				},
				Source =
				{
					Content = SerializeToString(Input.Raw_Content),
				},
			}.CreateIfValid();

			yield return xPhoneAddress;
		}

		// Unlike the phone packet, the web and email packets set no Source content.
		if (FlagOptions.IsEnabled(Include_ContactWebAddress) && IsWebAddress)
		{
			var xWebAddress = new Frame<WebAddressPacket>()
			{
				Original =
				{
					Id = OriginalId,
					ReferenceCode = Input.Name,
					Subject = Subject,
					Location = Location,
					IsPrimary = Input.IsPrimary,
					Value = Input.Value_String,
					Parent = PolymorphicIds.FromContact(GetContactId(Input.Contact_Id)),
				},
			}.CreateIfValid();

			yield return xWebAddress;
		}

		if (FlagOptions.IsEnabled(Include_ContactEmailAddress) && IsEmailAddress)
		{
			var xEmailAddress = new Frame<EmailAddressPacket>()
			{
				Original =
				{
					Id = OriginalId,
					ReferenceCode = Input.Name,
					Subject = Subject,
					Location = Location,
					IsPrimary = Input.IsPrimary,
					Value = Input.Value_String,
					Parent = PolymorphicIds.FromContact(GetContactId(Input.Contact_Id)),
				},
			}.CreateIfValid();

			yield return xEmailAddress;
		}
	}
}
