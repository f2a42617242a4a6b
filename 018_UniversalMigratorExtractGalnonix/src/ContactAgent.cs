/*
 * Turns each source contact record into a stream of migration packets. These cover category
 * participations, the contact itself, postal addresses, phone, email, web and messaging entries,
 * notes, tag links and custom field values. GetItemsAsync hands the injected ContactApiQuery to
 * the base agent as the item source, and ConvertItemAsync yields packets for one contact at a
 * time. Each section is gated by its own required Include_ switch, queried with IsEnabled(false).
 * Every child packet refers back to the contact through the same converted contact id. A single
 * source phone list is sorted by PhoneType text into four packet kinds.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Galnonix.Agents;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class ContactAgent : Agent<ContactJson, Include_Any>
{
	/// <summary>
	/// All switches and the Cache are required init properties, so an object initializer must set
	/// every one of them; the protected getter keeps them readable only here and in subclasses.
	/// </summary>
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

	public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }

	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <summary>
	/// Returned as-is from GetItemsAsync, so its enumeration is exactly the sequence of contacts
	/// this agent converts.
	/// </summary>
	public required ContactApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
	{
		// Converted once and reused in every aggregate id, Parent, Participant and RelatedTo
		// below, which is what ties all packets of one contact together.
		var id = GetContactId(Input.Id);
		// The contact table name serves as the polymorphic type tag on child packets and as the
		// prefix of custom field definition ids.
		var contactAggregateType = MigrationDbContextTables.ContactPacket;
		if (Include_ContactCategoryParticipatingContact.IsEnabled(false))
		{
			// EmptyIfNull lets a contact with no Roles emit no participation packets instead of
			// failing.
			foreach (var role in Input.Roles.EmptyIfNull())
			{
				var roleId = GetRoleId(role.Id);
				var item = new Frame<ContactCategoryParticipatingEntityPacket>();
				// The id combines contact and role, so the same role on two contacts gives two
				// distinct ids, e.g. AggregateId(c1, r2) versus AggregateId(c9, r2).
				item.Original.Id = Frame.AggregateId(id, roleId);
				item.Original.ContactCategory.Id = roleId;
				item.Original.Participant.Type = contactAggregateType;
				item.Original.Participant.Id = id;
				// Stores the whole contact as source content, not just the role entry.
				item.Source.Content = Serialize(Input);
				yield return item.CreateIfValid();
			}
		}

		if (Include_Contact.IsEnabled(false))
		{
			// Splits DisplayName into a contact kind and name parts, while the unsplit name is
			// still kept as FullName.
			ContactPacket.ParseName(Input.DisplayName, out var contactKind, out var prefix, out var first, out var middle, out var last, out var suffix);

			var item = new Frame<ContactPacket>();
			item.Original.Status = GetPacketStatus(Input.Status);
			item.Original.Id = id;
			item.Original.Kind = contactKind;
			// For a string, default! is null, so this and the other `?? default!` expressions keep
			// a missing value as null and only silence nullable warnings.
			item.Original.ReferenceCode = Input.ContactNumber ?? default!;
			item.Original.FullName = Input.DisplayName;
			item.Original.Prefix = prefix;
			item.Original.FirstName = first;
			item.Original.MiddleName = middle;
			item.Original.LastName = last;
			item.Original.Suffix = suffix;
			item.Source.Content = Serialize(Input);
			yield return item.Create();
		}

		if (Include_ContactPostalAddress.IsEnabled(false))
		{
			// The index serves both as the id suffix and as DisplayOrder, so address i gets
			// AggregateId(id, "i") and stays stable only while the source order stays the same.
			foreach (var (index, address) in Input.Addresses.WithIndexes())
			{
				// Location is parsed from the usage text, and the raw usage text is also kept as
				// Subject.
				var packetLocation = AddressPacketLocations.Parse(address.AddressUsage);

				var item = new Frame<PostalAddressPacket>();
				item.Original.Id = Frame.AggregateId(id, $"{index}");
				item.Original.DisplayOrder = index;
				item.Original.Subject = address.AddressUsage ?? default!;
				item.Original.Location = packetLocation;
				item.Original.City = address.City ?? default!;
				item.Original.Region = address.Region ?? default!;
				item.Original.PostalCode = address.Zip ?? default!;
				item.Original.Country = address.Country ?? default!;
				item.Original.Parent = PolymorphicIds.From(id, contactAggregateType);
				// Both street lines are passed, including null ones, and the packet is built from
				// the frame that WithStreets returns.
				yield return item.WithStreets([address.Address1 ?? default!, address.Address2 ?? default!]).Create();
			}
		}

		// This loop has no switch of its own; each packet kind is gated at the emit step, so
		// classification runs even when all four switches are off.
		foreach (var (index, phone) in Input.Phones.WithIndexes())
		{
			var valueIsPhone = false;
			var valueIsEmail = false;
			var valueIsWebsite = false;
			var valueIsMessaging = false;
			// Phone kind and Work location are the defaults; a PhoneType matching no branch leaves
			// all four flags false, so that entry emits nothing.
			var packetKind = PhoneAddressPacketKind.Phone;
			var packetLocation = AddressPacketLocation.Work;
			var phoneTypeString = phone.PhoneType ?? default!;
			var phoneDescription = phone.Description ?? default!;
			// Branches are tested in order and the first match wins; only Home, Work and Other
			// inspect the value itself, while the other types fix the packet kind by type alone.
			if (phone.PhoneType!.AsText().Equals(PhoneTypes.Home))
			{
				packetLocation = AddressPacketLocation.Home;
				(var looksLikePhone, var looksLikeEmail) = LooksLikeEmail(phone.Value);

				valueIsPhone = looksLikePhone;
				valueIsEmail = looksLikeEmail;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.HomeEmail))
			{
				packetLocation = AddressPacketLocation.Home;
				valueIsEmail = true;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.HomeMobile))
			{
				packetLocation = AddressPacketLocation.Mobile;
				valueIsPhone = true;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.Work))
			{
				packetLocation = AddressPacketLocation.Work;
				(var looksLikePhone, var looksLikeEmail) = LooksLikeEmail(phone.Value);

				valueIsPhone = looksLikePhone;
				valueIsEmail = looksLikeEmail;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.WorkEmail))
			{
				packetLocation = AddressPacketLocation.Work;
				valueIsEmail = true;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.WorkMobile))
			{
				packetLocation = AddressPacketLocation.Mobile;
				valueIsPhone = true;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.Other))
			{
				packetLocation = AddressPacketLocation.Unknown;
				(var looksLikePhone, var looksLikeEmail) = LooksLikeEmail(phone.Value);

				valueIsPhone = looksLikePhone;
				valueIsEmail = looksLikeEmail;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.OtherEmail))
			{
				packetLocation = AddressPacketLocation.Unknown;
				valueIsEmail = true;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.Fax))
			{
				// Fax is the only branch that changes packetKind, so every other phone packet
				// keeps the Phone kind.
				packetLocation = AddressPacketLocation.Work;
				packetKind = PhoneAddressPacketKind.Fax;
				valueIsPhone = true;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.Website))
			{
				packetLocation = AddressPacketLocation.Work;
				valueIsWebsite = true;
			}
			else if (phone.PhoneType!.AsText().Equals(PhoneTypes.Messaging))
			{
				packetLocation = AddressPacketLocation.Work;
				valueIsMessaging = true;
			}

			// At most one packet is emitted per entry. All kinds use AggregateId(id, index), so
			// phones, emails, web and social addresses of one contact share one index sequence. If
			// the matching switch is off, the later branches fail too, because their flags are
			// false.
			if (valueIsPhone && Include_ContactPhoneNumber.IsEnabled(false))
			{
				var item = new Frame<PhoneAddressPacket>();
				item.Original.Id = Frame.AggregateId(id, $"{index}");
				item.Original.Kind = packetKind;
				item.Original.DisplayOrder = index;
				item.Original.Subject = phoneTypeString;
				item.Original.Description = phoneDescription;
				item.Original.Location = packetLocation;
				item.Original.PhoneNumber = phone.Value ?? default!;
				item.Original.Extension = phone.ValueExt ?? default!;
				item.Original.Parent = PolymorphicIds.From(id, contactAggregateType);
				// Only the single phone entry is serialized here, unlike the role and tag packets,
				// which store the whole contact.
				item.Source.Content = Serialize(phone);
				yield return item.Create();
			}
			else if (valueIsEmail && Include_ContactEmailAddress.IsEnabled(false))
			{
				var item = new Frame<EmailAddressPacket>();
				item.Original.Id = Frame.AggregateId(id, $"{index}");
				item.Original.DisplayOrder = index;
				item.Original.Subject = phoneTypeString;
				item.Original.Description = phoneDescription;
				item.Original.Location = packetLocation;
				item.Original.Value = phone.Value ?? default!;
				item.Original.Parent = PolymorphicIds.From(id, contactAggregateType);
				item.Source.Content = Serialize(phone);
				yield return item.Create();
			}
			else if (valueIsWebsite && Include_ContactWebAddress.IsEnabled(false))
			{
				var item = new Frame<WebAddressPacket>();
				item.Original.Id = Frame.AggregateId(id, $"{index}");
				item.Original.DisplayOrder = index;
				item.Original.Subject = phoneTypeString;
				item.Original.Description = phoneDescription;
				item.Original.Location = packetLocation;
				item.Original.Value = phone.Value ?? default!;
				item.Original.Parent = PolymorphicIds.From(id, contactAggregateType);
				item.Source.Content = Serialize(phone);
				yield return item.Create();
			}
			else if (valueIsMessaging && Include_ContactSocialAddress.IsEnabled(false))
			{
				var item = new Frame<SocialAddressPacket>();
				item.Original.Id = Frame.AggregateId(id, $"{index}");
				item.Original.DisplayOrder = index;
				item.Original.Subject = phoneTypeString;
				item.Original.Description = phoneDescription;
				item.Original.Location = packetLocation;
				item.Original.Alias = phone.Value ?? default!;
				item.Original.Parent = PolymorphicIds.From(id, contactAggregateType);
				item.Source.Content = Serialize(phone);
				yield return item.Create();
			}
		}

		if (Include_ContactNote.IsEnabled(false))
		{
			foreach (var note in Input.Notes.EmptyIfNull())
			{
				var item = new Frame<NotePacket>();
				// The note id is taken from the source unchanged instead of being combined with
				// the contact id.
				item.Original.Id = note.NoteId ?? default!;
				item.Original.Description = TextMember.FromText(note.NoteText);
				item.Original.Parent = PolymorphicIds.From(id, contactAggregateType);
				item.Original.Created.At = note.Created;
				item.Original.Updated.At = note.Modified;
				yield return item.Create();
			}
		}

		if (Include_TagRelatedContact.IsEnabled(false))
		{
			foreach (var tag in Input.Tags.EmptyIfNull())
			{
				// The tag id is converted, while the packet id below comes straight from
				// TagContactId.
				var tagId = GetTagId(tag.TagId);

				var item = new Frame<TagRelatedEntityPacket>();
				item.Original.Id = tag.TagContactId ?? default!;
				item.Original.Tag.Id = tagId;
				item.Original.RelatedTo = PolymorphicIds.From(id, contactAggregateType);
				item.Source.Content = Serialize(Input);
				yield return item.CreateIfValid();
			}
		}

		if (Include_ContactCustomFieldValue.IsEnabled(false))
		{
			(PacketStatus fieldStatus, string customFieldName, string value)[] values =
			[
				(PacketStatus.Inactive, CustomFieldDefinitionPacketNames.FenviRex_Id, Input.FenviRexId ?? default!),
				(PacketStatus.Inactive, CustomFieldDefinitionPacketNames.FenviRex_Url, Input.FenviRexUrl ?? default!),
				(PacketStatus.Inactive, CustomFieldDefinitionPacketNames.Clio_Id, Input.ClioContactId ?? default!),
				(PacketStatus.Inactive, CustomFieldDefinitionPacketNames.External_Id, Input.ExternalId ?? default!),
				(PacketStatus.Inactive, CustomFieldDefinitionPacketNames.NetDocuments_Url, Input.NetDocumentsUrl ?? default!),
				(PacketStatus.Active, CustomFieldDefinitionPacketNames.Language_Native, Input.Language ?? default!),
				(PacketStatus.Active, CustomFieldDefinitionPacketNames.ReferredBy, GetContactId(Input.ReferralContactId)),
				(PacketStatus.Active, CustomFieldDefinitionPacketNames.Referral_Source, Input.ReferralSourceName ?? default!),
				(PacketStatus.Active, CustomFieldDefinitionPacketNames.SourcedBy, GetUserId(Input.ReferralUser)),
				(PacketStatus.Active, CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, Input.TaxNumber ?? default!),
			];

			// Each of the ten tuples produces one packet attempt, even when its value is null, and
			// CreateIfValid decides what is returned. The five external reference fields are
			// marked Inactive.
			for (var i = 0; i < values.Length; i += 1)
			{
				var (status, name, value) = values[i];

				var item = new Frame<CustomFieldValuePacket>();
				item.Original.Status = status;
				// The value id pairs contact and field name, e.g. AggregateId(c1, ReferredBy), so
				// each contact has at most one value per field.
				item.Original.Id = Frame.AggregateId(id, name);
				item.Original.Value = value;
				item.Original.Parent = PolymorphicIds.From(id, contactAggregateType);
				// The definition id depends only on the table name and the field name, so every
				// contact's value for a field points to the same definition.
				item.Original.CustomFieldDefinition.Id = Frame.AggregateId(MigrationDbContextTables.ContactPacket, name);
				yield return item.CreateIfValid();
			}
		}
	}

	protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
	{
		// The token is not used; cancellation depends on how the caller enumerates Cache.
		return Cache;
	}

	private static (bool, bool) LooksLikeEmail(string Input)
	{
		// If parsing yields no result or no addresses, the chain falls back to false, so the value
		// is treated as not an email.
		var looksLikeEmail = Input.Parse().AsEmailAddresses().TryGetValue()?.Any() ?? false;
		// The phone flag is the complement of the email flag, so for Home, Work and Other exactly
		// one of the two flags is true.
		var looksLikePhone = !looksLikeEmail;

		return (looksLikePhone, looksLikeEmail);
	}
}
