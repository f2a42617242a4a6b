/*
 * Converts each legacy contact into a contact packet plus phone, email, postal, web, note and
 * custom-field packets, wrapped in frames and streamed out. Names and the employer come from the
 * first address of the contact's client person, falling back to the first address of the contact's
 * own person. The phone, email, postal and web packets come only from the contact's own person's
 * addresses. Every child packet points back to the contact through the contact id and the
 * contact-packet table name. Each output group is emitted only when its include toggle is enabled.
 */
namespace UniversalMigrator.Extract.PcLaw2014.Agents;

using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using Legacy;

/// <summary>
/// Items come from the contact cache, and each contact is expanded by the lookups below.
/// </summary>
internal class ContactAgent : Agent<Contact, Include_Any>
{
	/// <summary>
	/// Each include toggle gates one group of frames in ConvertItemAsync, so disabling one leaves
	/// the other groups unchanged.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	/// <summary>
	/// The caches must be filled before conversion starts, because every contact is resolved
	/// against them by id.
	/// </summary>
	public required ContactCache Cache { protected get; init; }
	public required ContactAddressCache ContactAddressLookup { protected get; init; }
	public required ContactPersonCache ContactPersonCache { protected get; init; }
	public required ContactClientCache_ByPersonId ContactClientCache { protected get; init; }

	/// <summary>
	/// Resolves a person's address ids in their stored order and silently drops ids that have no
	/// cached address. A null person gives an empty array.
	/// </summary>
	private static ImmutableArray<ContactAddress> GetAddresses(ContactPerson? Input, ContactAddressCache ContactAddressLookup)
	{
		return
			(Input?.AddressIds).EmptyIfNull()
			.Select(x => new { x, ContactAddress = ContactAddressLookup.ById.TryGetValue(x) })
			.Where(x => (x.ContactAddress is not null))
			.Select(x => x.ContactAddress!)
			.ToImmutableArray();
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		string id = $"{Input.Id}";
		// The contact-packet table name is used as the parent type in every child's polymorphic
		// parent id. It also prefixes the custom field definition id.
		string parentId = MigrationDbContextTables.ContactPacket;
		// Only the first client linked to the contact's person is used; any further clients for
		// that person are ignored.
		ContactClient? client = ContactClientCache.ByIds[Input.PersonId].FirstOrDefault();
		ContactPerson? clientPerson = ContactPersonCache.ById.TryGetValue(client?.PersonId);
		ContactPerson? contactPerson = ContactPersonCache.ById.TryGetValue(Input.PersonId);
		string referenceCode = client?.ReferenceCode ?? string.Empty;
		ImmutableArray<ContactAddress> contactPersonAddresses = GetAddresses(clientPerson, ContactAddressLookup);
		ImmutableArray<ContactAddress> innerContactPersonAddresses = GetAddresses(contactPerson, ContactAddressLookup);

		string fullName = new[] { Input.DisplayName, Input.CompanyName }.WhereIsNotBlank().Coalesce();
		string prefix = string.Empty;
		string firstName = string.Empty;
		string middleName = string.Empty;
		string lastName = string.Empty;
		string suffix = string.Empty;
		ContactPacketKind kind = Input.IsCompany ? ContactPacketKind.Organization : ContactPacketKind.Person;

		string company = string.Empty;

		// The client person's first address wins; the contact's own first address is used only
		// when the client side has none.
		ContactAddress? address = new[] { contactPersonAddresses.FirstOrDefault(), innerContactPersonAddresses.FirstOrDefault() }.WhereIsNotNull().FirstOrDefault();
		// The kind comes solely from IsCompany. The kind parsed from a name later is discarded, so
		// it never overrides this choice.
		if (kind is ContactPacketKind.Organization)
		{
			// Organization name order: legacy company name, then the address company, then the
			// address last name.
			fullName = new[] { Input.CompanyName, address?.Company, address?.Name_Last }.WhereIsNotBlank().Coalesce();
		}
		else
		{
			// Person names are taken straight from the chosen address. Company is set only on this
			// branch, so organizations always send an empty employer custom field.
			firstName = address?.Name_First;
			middleName = address?.Name_Middle;
			lastName = address?.Name_Last;
			company = address?.Company;
			fullName = new[] { firstName, middleName, lastName }.WhereIsNotBlank().JoinSpace();
			// When the address gives no usable name parts, a display name is picked and split into
			// parts. The order is contact person, client person, client, then the contact itself.
			if (fullName.IsBlank())
			{
				fullName = new[] { contactPerson?.DisplayName, clientPerson?.DisplayName, client?.DisplayName, Input.DisplayName }.WhereIsNotBlank().Coalesce();
				ContactPacketKind captured_kind = default;
				// Overwrites prefix, first, middle, last and suffix with the parsed parts.
				ContactPacket.ParsePersonName(fullName, out captured_kind, out prefix, out firstName, out middleName, out lastName, out suffix);
			}
		}

		if (Include_Contact.IsEnabled())
		{
			// Create is used here while every child frame uses CreateIfValid, so the contact frame
			// is built without the validity gate the children go through.
			Frame<ContactPacket> frame = new Frame<ContactPacket>()
				{
					Original =
					{
						Status = GetPacketStatus(Input.Status),
						Id = id,
						Kind = kind,
						ReferenceCode = referenceCode,
						FullName = fullName.Coalesce(),
						Prefix = prefix.Coalesce(),
						FirstName = firstName.Coalesce(),
						MiddleName = middleName.Coalesce(),
						LastName = lastName.Coalesce(),
						Suffix = suffix.Coalesce(),
					}
				}
				.Create();

			yield return frame;
		}

		if (Include_ContactPhoneNumber.IsEnabled())
		{
			foreach (var contactAddress in innerContactPersonAddresses)
			{
				// Each address yields one phone frame per slot, five in all, even when a number is
				// empty. The slot constant in the id keeps the five ids distinct for the same
				// address.
				foreach (var (innerId, innerPhoneNumber, innerLocation, innerKind, innerDisplayOrder) in new (string InnerId, string? PhoneNumber, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int DisplayOrder)[]
					{
						(Constants.Cell, contactAddress.Phone_Cell, Location: AddressPacketLocation.Other, PhoneAddressPacketKind.Mobile	, DisplayOrder: 1),
						(Constants.Car, contactAddress.Phone_Car, Location: AddressPacketLocation.Other, PhoneAddressPacketKind.Mobile	, DisplayOrder: 2),
						(Constants.Home, contactAddress.Phone_Home, Location: AddressPacketLocation.Personal, PhoneAddressPacketKind.Mobile	, DisplayOrder: 1),
						(Constants.Pager, contactAddress.Phone_Pager, Location: AddressPacketLocation.Other, PhoneAddressPacketKind.Tollfree, DisplayOrder: 1),
						(Constants.Work, contactAddress.Phone_Work, Location: AddressPacketLocation.Company, PhoneAddressPacketKind.Tollfree, DisplayOrder: 1),
					})
				{
					Frame<PhoneAddressPacket> frame = new Frame<PhoneAddressPacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(new[] { id, $"{contactAddress.Id}", innerId }),
								Kind = innerKind,
								DisplayOrder = innerDisplayOrder,
								Location = innerLocation,
								PhoneNumber = innerPhoneNumber,
								Parent = PolymorphicIds.From(id, parentId),
							}
						}
						.CreateIfValid();

					yield return frame;
				}
			}
		}

		if (Include_ContactEmailAddress.IsEnabled())
		{
			foreach (var contactAddress in innerContactPersonAddresses)
			{
				// Two email slots, work and home, are emitted per address with the same id scheme
				// as phones.
				foreach (var (innerId, innerValue, innerLocation, innerDisplayOrder) in new (string InnerId, string? EmailAddress, AddressPacketLocation Location, int DisplayOrder)[]
					{
						(Constants.Work, contactAddress.Email_Work, Location: AddressPacketLocation.Company, DisplayOrder: 1),
						(Constants.Home, contactAddress.Email_Home, Location: AddressPacketLocation.Personal, DisplayOrder: 1),
					})
				{
					Frame<EmailAddressPacket> frame = new Frame<EmailAddressPacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(new[] { id, $"{contactAddress.Id}", innerId }),
								DisplayOrder = innerDisplayOrder,
								Location = innerLocation,
								Value = innerValue,
								Parent = PolymorphicIds.From(id, parentId),
							}
						}
						.CreateIfValid();

					yield return frame;
				}
			}
		}

		if (Include_ContactPostalAddress.IsEnabled())
		{
			foreach (var contactAddress in innerContactPersonAddresses)
			{
				// The single main slot nests location and display order in an inner tuple, and the
				// pattern unpacks it directly.
				foreach (var (innerId, innerStreet1, innerStreet2, innerCity, innerRegion, innerPostalCode, innerCountry, (innerLocation, innerDisplayOrder)) in new (string InnerId, string? Street1, string? Street2, string? City, string? Region, string? PostalCode, string? Country, (AddressPacketLocation Location, int DisplayOrder) Other)[]
					{
						(
							InnerId: Constants.Main,
							Street1: contactAddress.Address_Line1,
							Street2: contactAddress.Address_Line2,
							City: contactAddress.Address_City,
							Region: contactAddress.Address_Region,
							PostalCode: contactAddress.Address_PostalCode,
							Country: contactAddress.Address_Country,
							Other:
							(
								Location: AddressPacketLocation.Company,
								DisplayOrder: 0
							)
						),
					})
				{
					// The two street lines are passed as a list to WithStreets instead of being
					// set on the packet directly.
					Frame<PostalAddressPacket> frame = PostalAddressPackets.WithStreets(
						new Frame<PostalAddressPacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(new[] { id, $"{contactAddress.Id}", innerId }),
								DisplayOrder = innerDisplayOrder,
								Location = innerLocation,
								City = innerCity,
								Region = innerRegion,
								PostalCode = innerPostalCode,
								Country = innerCountry,
								Parent = PolymorphicIds.From(id, parentId),
							}
						},
						[innerStreet1, innerStreet2])
						.CreateIfValid();

					yield return frame;
				}
			}
		}

		if (Include_ContactWebAddress.IsEnabled())
		{
			foreach (var contactAddress in innerContactPersonAddresses)
			{
				// Only the work website is exported, as one main web address per address.
				foreach (var (innerId, innerValue, innerLocation, innerDisplayOrder) in new (string InnerId, string? WebAddress, AddressPacketLocation Location, int DisplayOrder)[]
					{
						(Constants.Main, contactAddress.Work_Website, Location: AddressPacketLocation.Company, DisplayOrder: 0),
					})
				{
					Frame<WebAddressPacket> frame = new Frame<WebAddressPacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(new[] { id, $"{contactAddress.Id}", innerId }),
								DisplayOrder = innerDisplayOrder,
								Location = innerLocation,
								Value = innerValue,
								Parent = PolymorphicIds.From(id, parentId),
							}
						}
						.CreateIfValid();

					yield return frame;
				}
			}
		}

		if (Include_ContactNote.IsEnabled())
		{
			Frame<NotePacket> frame = new Frame<NotePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(new[] { Constants.Note, $"{Input.Id}", Constants.Main }),
						Description = TextMember.FromText(Input.Notes),
						Parent = PolymorphicIds.From(id, parentId),
					}
				}
				.CreateIfValid();

			yield return frame;
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// Employer name is currently the only custom field. Its definition id is keyed by
			// table name plus field name, so all contacts share one definition.
			foreach (var (customFieldId, customFieldValue) in new (string Id, string? Value)[]
				{
					(CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldValuePacket.StringValue(company)),
				})
			{
				Frame<CustomFieldValuePacket> frame = new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(new[] { id, customFieldId }),
							Value = customFieldValue,
							Parent = PolymorphicIds.From(id, parentId),
							CustomFieldDefinition = { Id = Frame.AggregateId(new[] { parentId, customFieldId }) },
						}
					}
					.CreateIfValid();

				yield return frame;
			}
		}
	}

	/// <summary>
	/// The cache is the whole input sequence, with no filtering applied here.
	/// </summary>
	protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) { return Cache; }
}
