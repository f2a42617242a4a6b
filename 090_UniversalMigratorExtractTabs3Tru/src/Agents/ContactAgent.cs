/*
 * Turns each legacy contact record from the cache into a stream of migration packets: one contact
 * packet, then phone, postal, email, web and note packets that point back to it as children. Each
 * group is produced only when its include flag is enabled. GetItemsAsync hands the cached contacts
 * out, and ConvertItemAsync yields the frames for one contact lazily, in a fixed group order.
 * Child ids come from Frame.AggregateId over the contact id and a fixed sub-id or label, and every
 * child's Parent names the contact id together with the ContactPacket table.
 */
namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Agents;

using UniversalMigrator.Extract.Tabs3TrustAccounting.Caching;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;

using Agents;
using Agents.Extensions;

using Storage;

/// <summary>
/// All dependencies are required init-only properties, so they must be set in the object
/// initializer that creates the agent.
/// </summary>
internal class ContactAgent
	: UniversalMigrator.Agents.Agent<Contact, UniversalMigrator.Agents.Include_Any>
{
	public required UniversalMigrator.Agents.Include_Contact Include_Contact
		{ protected get; init; }

	public required UniversalMigrator.Agents.Include_ContactPhoneNumber Include_ContactPhoneNumber
		{ protected get; init; }

	public required UniversalMigrator.Agents.Include_ContactPostalAddress Include_ContactPostalAddress
		{ protected get; init; }

	public required UniversalMigrator.Agents.Include_ContactEmailAddress Include_ContactEmailAddress
		{ protected get; init; }

	public required UniversalMigrator.Agents.Include_ContactWebAddress Include_ContactWebAddress
		{ protected get; init; }

	public required UniversalMigrator.Agents.Include_ContactNote Include_ContactNote
		{ protected get; init; }

	/// <summary>
	/// Source of the contacts. GetItemsAsync returns it directly as the item sequence.
	/// </summary>
	public required ContactCache Cache
	{
		protected get; init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// The contact id as text. It is the contact packet's Id and is reused in every child id
		// and Parent reference.
		var contactId = $"{Input.Id}";
		// Holds the ContactPacket table so PolymorphicIds.From can record which table each child's
		// parent id belongs to.
		var _ = MigrationDbContextTables.ContactPacket;

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_Contact))
		{
			ContactPacket.ParsePersonName(Input.FullName, out var kind, out var prefix, out var firstName, out var middleName, out var lastName, out var suffix);
			// Company records become Organization and clear every parsed name part, while FullName
			// is still copied unchanged.
			if (Input.IsCompany)
			{
				kind = ContactPacketKind.Organization;
				prefix = firstName = middleName = lastName = suffix = string.Empty;
			}

			yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id = contactId,
					Kind = kind,
					FullName = Input.FullName,
					Prefix = prefix,
					FirstName = firstName,
					MiddleName = middleName,
					LastName = lastName,
					Suffix = suffix,
				},
			}.Create()!;
		}

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_ContactPhoneNumber))
		{
			// One row per legacy phone field (18 rows). Each row gives the sub-id, number,
			// extension (always empty), location, kind, display order and subject. Display order
			// ranks numbers sharing a location and kind, for example Work/Main runs Primary 1,
			// Work2 2, Assistant 3, Callback 4, Company 5. Subjects are empty or a "{{t:...}}"
			// token.
			foreach (var (subId, phoneNumber, extension, location, type, displayOrder, subject) in
				new[] {
					("Work2", Input.PhoneWork2, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Main, 2, string.Empty),
					("WorkFax", Input.PhoneWorkFax, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1, string.Empty),
					("Mobile", Input.PhoneMobile, string.Empty, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Main, 1, string.Empty),
					("Assistant", Input.PhoneAssistant, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Main, 3, "{{t:PhoneDetails.Assistant}}"),
					("Callback", Input.PhoneCallback, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Main, 4, "{{t:PhoneDetails.Callback}}"),
					("CarPhone", Input.PhoneCarPhone, string.Empty, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Main, 2, "{{t:PhoneDetails.Car}}"),
					("Company", Input.PhoneCompany, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Main, 5, "{{t:PhoneDetails.Company}}"),
					("Home1", Input.PhoneHome1, string.Empty, AddressPacketLocation.Home, PhoneAddressPacketKind.Main, 1, string.Empty),
					("Home2", Input.PhoneHome2, string.Empty, AddressPacketLocation.Home, PhoneAddressPacketKind.Main, 2, string.Empty),
					("HomeFax", Input.PhoneHomeFax, string.Empty, AddressPacketLocation.Home, PhoneAddressPacketKind.Fax, 1, string.Empty),
					("ISDN", Input.PhoneISDN, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Data, 1, "{{t:PhoneDetails.ISDN}}"),
					("Other", Input.PhoneOther, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Data, 2, string.Empty),
					("FaxOther", Input.PhoneFaxOther, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1, "{{t:PhoneDetails.Other}}"),
					("Pager", Input.PhonePager, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Pager, 1, string.Empty),
					("Primary", Input.PhonePrimary, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Main, 1, "{{t:PhoneDetails.Primary}}"),
					("Radio", Input.PhoneRadio, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Data, 1, "{{t:PhoneDetails.Radio}}"),
					("Telex", Input.PhoneTelex, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Data, 1, "{{t:PhoneDetails.Telex}}"),
					("TTY", Input.PhoneTTY, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.TextTelephone, 1, string.Empty),
				})
			{
				// The id is the contact id joined with the row's sub-id, so the sub-ids must stay
				// distinct within this table.
				yield return new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, subId),
						Kind = type,
						DisplayOrder = displayOrder,
						Subject = subject,
						Location = location,
						PhoneNumber = phoneNumber,
						Extension = extension,
						Parent = PolymorphicIds.From(contactId, _),
					},
				}.CreateIfValid()!;
			}
		}

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_ContactPostalAddress))
		{
			// The last five values of each row are packed in a nested tuple and unpacked by the
			// matching nested pattern. All four slots use the Primary location and an always-empty
			// county. Address0 gets display order 1 and the rest 2. Slots 2 and 3 use the sub-ids
			// "Work2" and "WorkFax".
			foreach (var (subId, location, street1, street2, street3, city, state, (postalCode, county, country, displayOrder, subject)) in
				new[] {
					("Address0", AddressPacketLocation.Primary, Input.Address0_Line1, Input.Address0_Line2, Input.Address0_Line3, Input.Address0_City, Input.Address0_State, (Input.Address0_Zip, string.Empty, Input.Address0_Country, 1, string.Empty)),
					("Address1", AddressPacketLocation.Primary, Input.Address1_Line1, Input.Address1_Line2, Input.Address1_Line3, Input.Address1_City, Input.Address1_State, (Input.Address1_Zip, string.Empty, Input.Address1_Country, 2, string.Empty)),
					("Work2", AddressPacketLocation.Primary, Input.Address2_Line1, Input.Address2_Line2, Input.Address2_Line3, Input.Address2_City, Input.Address2_State, (Input.Address2_Zip, string.Empty, Input.Address2_Country, 2, string.Empty)),
					("WorkFax", AddressPacketLocation.Primary, Input.Address3_Line1, Input.Address3_Line2, Input.Address3_Line3, Input.Address3_City, Input.Address3_State, (Input.Address3_Zip, string.Empty, Input.Address3_Country, 2, string.Empty)),
				})
			{
				// WithStreets takes the three street lines before CreateIfValid is called.
				yield return new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, subId),
						DisplayOrder = displayOrder,
						Subject = subject,
						Location = location,
						City = city,
						Region = state,
						PostalCode = postalCode,
						County = county,
						Country = country,
						Parent = PolymorphicIds.From(contactId, _),
					},
				}
				.WithStreets(street1, street2, street3)
				.CreateIfValid()!;
			}
		}

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_ContactEmailAddress))
		{
			// Three email fields with display orders 1 to 3, all at the Primary location, reusing
			// the Address0, Address1 and Work2 sub-ids.
			foreach (var (subId, value, displayOrder) in
				new[] {
					("Address0", Input.Email1, 1),
					("Address1", Input.Email2, 2),
					("Work2", Input.Email3, 3),
				})
			{
				yield return new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(contactId, subId),
						DisplayOrder = displayOrder,
						Location = AddressPacketLocation.Primary,
						Value = value,
						Parent = PolymorphicIds.From(contactId, _),
					},
				}.CreateIfValid()!;
			}
		}

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_ContactWebAddress))
		{
			// Here the label comes before the contact id in AggregateId, the reverse of the phone,
			// postal and email ids. The note id below follows the same order.
			yield return new Frame<WebAddressPacket>
			{
				Original =
				{
					Id = Frame.AggregateId("Website", contactId),
					DisplayOrder = 0,
					Subject = string.Empty,
					Location = AddressPacketLocation.Primary,
					Value = Input.Website,
					Parent = PolymorphicIds.From(contactId, _),
				},
			}.CreateIfValid()!;
		}

		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_ContactNote))
		{
			// A comment that IsAddedByStConv recognises is replaced by an empty string, but the
			// note frame is still built from it.
			var comment = Input.Comment;
			if (IsAddedByStConv(comment))
				comment = string.Empty;

			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Frame.AggregateId("Note", contactId),
					Description = TextMember.FromText(comment),
					Parent = PolymorphicIds.From(contactId, _),
				},
			}.CreateIfValid()!;
		}
	}

	/// <summary>
	/// True only when both phrases occur, matched case-insensitively with the invariant culture.
	/// Input must not be null, because Contains is called on it directly.
	/// </summary>
	protected static bool IsAddedByStConv(string Input)
	{
		var result = default(bool);

		if (Input.Contains("You were added by STConv", StringComparison.InvariantCultureIgnoreCase)
			&& Input.Contains("Conversion process", StringComparison.InvariantCultureIgnoreCase))
			result = true;

		return result;
	}

	/// <summary>
	/// Returns the cache itself, so contacts come out in whatever order the cache enumerates them.
	/// </summary>
	protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token)
	{
		return this.Cache;
	}
}
