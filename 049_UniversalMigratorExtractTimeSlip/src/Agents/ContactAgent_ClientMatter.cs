/*
 * Builds contact-side packets from client/matter records. GetItemsAsync takes the contact cache's
 * SafeValues, keeps only records the deduplicated cache marks as primary, and exposes them as an
 * async sequence. ConvertItemAsync turns one record into a contact, a note, two postal addresses,
 * email addresses, three phone numbers and three custom field values. Each section is gated by its
 * own include. Every child packet refers back to the contact through a parent id built from the
 * client id and the contact packet table. A name record looked up by the input id feeds both the
 * contact's name fields and the custom field values.
 */
namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal class ContactAgent_ClientMatter : Agent<ClientMatter, Include_Any>
{
	/// <summary>
	/// Each include gates one section of ConvertItemAsync through IsEnabled. Child sections are not
	/// tied to Include_Contact, so they can still yield packets whose parent id names a contact
	/// that was not emitted.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }

	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	public required ContactFieldMapping ContactFieldMapping { protected get; init; }

	/// <summary>
	/// Looked up by the input id, not the client id. The lookup can yield null, which the code
	/// absorbs with null-conditional access.
	/// </summary>
	public required NameCache Names { protected get; init; }

	public required ContactCache Cache { protected get; init; }

	/// <summary>
	/// Used only by GetItemsAsync, to skip records that are not primary.
	/// </summary>
	public required DeduplicatedContactCache DeduplicatedContacts { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientMatter Input, QueryExtractorInputContext InputContext)
	{
		// Every packet id and parent reference below is derived from this value, so it ties all
		// emitted packets for one record together.
		var ClientId = GetClientId(Input.Id);

		var TableName_ContactPacket = MigrationDbContextTables.ContactPacket;

		// Start: Get additional records

		var TryGetName = Names.ById.TryGetValue(Input.Id);

		// End: Get additional records

		// Start: .Include(x => x.Contact)
		if (Include_Contact.IsEnabled())
		{
			// Both the name record and the raw input are handed to the mapping. The chosen full
			// name is then split by ParseName into kind, prefix, first, middle and last names and
			// suffix.
			var FullName = ContactFieldMapping.FullName.GetValue(TryGetName, Input!);

			var ReferenceCode = ContactFieldMapping.ReferenceCode.GetValue(TryGetName, Input!);

			ContactPacket.ParseName(FullName, out var Kind, out var Prefix, out var FirstName, out var MiddleName, out var LastName, out var Suffix);

			// The contact itself is built with Create, while every child packet below uses
			// CreateIfValid. A null classification is still passed to
			// GetPacketStatusFromClassification when no name record exists.
			var ContactContactPacket = new Frame<ContactPacket>
			{
				Original =
				{
					Status = GetPacketStatusFromClassification(TryGetName?.Classification),

					Id = ClientId,

					Kind = Kind,

					ReferenceCode = ReferenceCode,

					FullName = FullName,

					Prefix = Prefix,

					FirstName = FirstName,

					MiddleName = MiddleName,

					LastName = LastName,

					Suffix = Suffix,
				},
			}.Create();

			yield return ContactContactPacket; // Type: ContactPacket
		}
		// End: .Include(x => x.Contact)

		// Start: .Include(x => x.ContactNote)
		if (Include_ContactNote.IsEnabled())
		{
			{
				// Unlike the other children, the note id is built from the prefix and the raw
				// input id rather than from ClientId.
				var ContactNotePacket = new Frame<NotePacket>
				{
					Original =
					{
						Id = Frame.PrefixId(ContactNoteExtensions.TimeSlipsPrefix, Input.Id),

						Description = TextMember.FromText(Input.Notes),

						Parent = PolymorphicIds.From(ClientId, TableName_ContactPacket),
					},
				}.CreateIfValid();

				{
					yield return ContactNotePacket; // Type: NotePacket
				}
			}
		}
		// End: .Include(x => x.ContactNote)

		// Start: .Include(x => x.ContactPostalAddress)
		if (Include_ContactPostalAddress.IsEnabled())
		{
			// Two fixed address slots, both Work, with display orders 1 and 2. Their ids combine
			// ClientId with each slot's address name, so the two slots never collide.
			foreach (var Item in new[]
			{
				(
					AddressName: ContactPostalAddressExtensions.TimeSlipsAddressName1,
					DisplayOrder: 1,
					Location: AddressPacketLocation.Work,
					AddressLine1: Input.Address1_Line1,
					AddressLine2: Input.Address1_Line2,
					AddressLine3: Input.Address1_Line3,
					AddressLine4: Input.Address1_Line4,
					City: Input.Address1_City,
					Region: Input.Address1_Region,
					PostalCode: Input.Address1_PostalCode
				),
				(
					AddressName: ContactPostalAddressExtensions.TimeSlipsAddressName2,
					DisplayOrder: 2,
					Location: AddressPacketLocation.Work,
					AddressLine1: Input.Address2_Line1,
					AddressLine2: Input.Address2_Line2,
					AddressLine3: Input.Address2_Line3,
					AddressLine4: Input.Address2_Line4,
					City: Input.Address2_City,
					Region: Input.Address2_Region,
					PostalCode: Input.Address2_PostalCode
				),
			})
			{
				// The four street lines are handed to WithStreets as one collection instead of
				// being set as separate fields.
				var ContactPostalAddressPacket = PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ClientId, Item.AddressName),

						DisplayOrder = Item.DisplayOrder,

						Location = Item.Location,

						City = Item.City,

						Region = Item.Region,

						PostalCode = Item.PostalCode,

						Parent = PolymorphicIds.From(ClientId, TableName_ContactPacket),
					},
				}, [Item.AddressLine1, Item.AddressLine2, Item.AddressLine3, Item.AddressLine4]).CreateIfValid();

				{
					yield return ContactPostalAddressPacket; // Type: PostalAddressPacket
				}
			}
		}
		// End: .Include(x => x.ContactPostalAddress)

		// Start: .Include(x => x.ContactEmailAddress)
		if (Include_ContactEmailAddress.IsEnabled())
		{
			{
				// The main email takes display order 0 and the first kind string, which keeps it
				// apart from the additional emails.
				var ContactEmailAddressPacket = new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ClientId, ContactEmailAddressExtensions.TimeSlipsKindStrings[0]),

						DisplayOrder = 0,

						Location = AddressPacketLocation.Work,

						Value = Input.Email,

						Parent = PolymorphicIds.From(ClientId, TableName_ContactPacket),
					},
				}.CreateIfValid();

				{
					yield return ContactEmailAddressPacket; // Type: EmailAddressPacket
				}
			}

			// The count from WithCounts becomes both the display order and the id suffix, so each
			// additional email for a client gets its own id.
			foreach (var (DisplayOrder, Value) in Input.AdditionalEmails.WithCounts())
			{
				var ContactEmailAddressPacket = new Frame<EmailAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ClientId, ContactEmailAddressExtensions.TimeSlipsCustom, $"{DisplayOrder}"),

						DisplayOrder = DisplayOrder,

						Location = AddressPacketLocation.Work,

						Value = Value,

						Parent = PolymorphicIds.From(ClientId, TableName_ContactPacket),
					},
				}.CreateIfValid();

				{
					yield return ContactEmailAddressPacket; // Type: EmailAddressPacket
				}
			}
		}
		// End: .Include(x => x.ContactEmailAddress)

		// Start: .Include(x => x.ContactPhoneNumber)
		if (Include_ContactPhoneNumber.IsEnabled())
		{
			// Three fixed phone slots, all Work phones. Slot n uses kind string n-1 for its id and
			// n for its display order, for example Phone2 gives index 1 and order 2.
			foreach (var (Id, Location, Kind, DisplayOrder, PhoneNumber) in new[]
			{
				(
					Id: ContactPhoneNumberExtensions.TimeSlipsKindStrings[0],
					Location: AddressPacketLocation.Work,
					Kind: PhoneAddressPacketKind.Phone,
					DisplayOrder: 1,
					PhoneNumber: Input.Phone1
				),
				(
					Id: ContactPhoneNumberExtensions.TimeSlipsKindStrings[1],
					Location: AddressPacketLocation.Work,
					Kind: PhoneAddressPacketKind.Phone,
					DisplayOrder: 2,
					PhoneNumber: Input.Phone2
				),
				(
					Id: ContactPhoneNumberExtensions.TimeSlipsKindStrings[2],
					Location: AddressPacketLocation.Work,
					Kind: PhoneAddressPacketKind.Phone,
					DisplayOrder: 3,
					PhoneNumber: Input.Phone3
				),
			})
			{
				var ContactPhoneNumberPacket = new Frame<PhoneAddressPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ClientId, Id),

						Kind = Kind,

						DisplayOrder = DisplayOrder,

						Location = Location,

						PhoneNumber = PhoneNumber,

						Parent = PolymorphicIds.From(ClientId, TableName_ContactPacket),
					},
				}.CreateIfValid();

				{
					yield return ContactPhoneNumberPacket; // Type: PhoneAddressPacket
				}
			}
		}
		// End: .Include(x => x.ContactPhoneNumber)

		// Start: .Include(x => x.ContactCustomFieldValue)
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// The tuple's CustomField element is deconstructed into the name Id. Its value is used
			// in both ids below.
			foreach (var (Id, Value) in new[]
			{
				(
					CustomField: CustomField_FullName,
					Value: TryGetName?.FullName
				),
				(
					CustomField: CustomField_NickName1,
					Value: TryGetName?.Nickname1
				),
				(
					CustomField: CustomField_NickName2,
					Value: TryGetName?.Nickname2
				),
			})
			{
				// The value id includes ClientId, so it is unique per contact. The definition id
				// uses only the table name and field, so every contact points at one shared
				// definition per field.
				var ContactCustomFieldValuePacket = new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(ClientId, TableName_ContactPacket, Id),

						Value = Value ?? PacketFieldValues.Null,

						Parent = PolymorphicIds.From(ClientId, TableName_ContactPacket),

						CustomFieldDefinition =
						{
							Id = Frame.AggregateId(TableName_ContactPacket, Id),
						},
					}
				}.CreateIfValid();

				{
					yield return ContactCustomFieldValuePacket; // Type: CustomFieldValuePacket
				}
			}
		}
		// End: .Include(x => x.ContactCustomFieldValue)
	}

	/// <summary>
	/// Filtering here keeps duplicate contacts from producing any packets at all.
	/// </summary>
	protected override IAsyncEnumerable<ClientMatter> GetItemsAsync(CancellationToken Token)
	{
		return Cache
			.SafeValues
			.Where(x => DeduplicatedContacts.IsPrimary(x))
			.ToAsyncEnumerable();
	}
}
