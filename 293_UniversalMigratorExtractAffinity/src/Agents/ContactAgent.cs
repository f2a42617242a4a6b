/*
 * Turns each source Contact record into a lazily yielded stream of migration frames. These cover
 * the contact itself, three postal address slots, five phone slots, a website, three email slots,
 * two groups of custom field values, a note, an employer link and a contact-category membership.
 * Each kind of output is gated by its own required Include flag, checked with IsEnabled(false) as
 * the conversion reaches it. Every child frame points back to the contact through
 * PolymorphicIds.From(Id1, Type1), and most child ids are built with Frame.AggregateId starting
 * from the contact id. ContactTypeOptions decides whether values in the second custom field group
 * are Active or Hidden.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Affinity.Agents;

/// <summary>
/// Agent that maps one Contact input into many packet frames; the object-producing ConvertItemAsync
/// is its only override here.
/// </summary>
internal class ContactAgent : Agent<Contact, Include_Any>
{
	/// <summary>
	/// Each Include property gates one kind of output frame; they are required and set once at
	/// construction, so all must be supplied when the agent is built.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	/// <summary>
	/// Per-contact-type options keyed by type id, holding per-column visibility entries used to
	/// decide the status of the second custom field group.
	/// </summary>
	public required ContactTypeOptionsCache ContactTypeOptions { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		// The contact id as text is used directly as the id of the contact, web address, note,
		// related-contact and category frames, and as the first part of every aggregated child id.
		var Id1 = $"{Input.Id}";
		var Type1 = MigrationDbContextTables.ContactPacket;
		// Creator and updater are resolved from user reference codes into user ids for the
		// Created/Updated stamps.
		var CreatedBy_User_Id1 = GetUserId_ByReferenceCode(Input.Created_By_UserReferenceCode);
		var UpdatedBy_User_Id1 = GetUserId_ByReferenceCode(Input.Updated_By_UserReferenceCode);

		// ParseName both classifies the name (Kind) and splits it; FullName below still keeps the
		// raw Input.Name.
		ContactPacket.ParseName(Input.Name, out var KindValue, out var PrefixValue, out var FirstNameValue, out var MiddleNameValue, out var LastNameValue, out var SuffixValue);
		var NameValue = Input.Name;

		// For organisations the parsed person name parts are discarded and replaced by a fixed
		// marker string in all five fields.
		if (KindValue is ContactPacketKind.Organisation)
		{
			PrefixValue = "Universal.Empty";
			FirstNameValue = "Universal.Empty";
			MiddleNameValue = "Universal.Empty";
			LastNameValue = "Universal.Empty";
			SuffixValue = "Universal.Empty";
		}

		// Inactive contacts are still emitted, with status Deleted rather than being skipped.
		if (Include_Contact.IsEnabled(false)) yield return new Frame<ContactPacket>
		{
			Original				= {
				Status				= Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
				Id					= Id1,
				Kind				= KindValue,
				ReferenceCode		= Input.ReferenceCode,
				FullName			= NameValue,
				Prefix				= PrefixValue,
				FirstName			= FirstNameValue,
				MiddleName			= MiddleNameValue,
				LastName			= LastNameValue,
				Suffix				= SuffixValue,
				Created				= {
					At				= Input.Created_At,
					By				= PolymorphicIds.FromUser(CreatedBy_User_Id1),
				},
				Updated				= {
					At				= Input.Updated_At,
					By				= PolymorphicIds.FromUser(UpdatedBy_User_Id1),
				},
			},
		}.Create();

		if (Include_ContactPostalAddress.IsEnabled(false))
		{
			// Three fixed slots with DisplayOrder 1 to 3; IsPrimary is true only for the slot
			// matching Address_Default, so at most one is primary, and the id is the contact id
			// plus the slot's Subject.
			foreach (var (Subject, DisplayOrder, IsPrimary, Street_1, City, Region, PostalCode, Country, Location) in
				new[]
				{
					("Universal.AddressSubject.Standard", 1, Input.Address_Default is ContactDefaultAddress.Standard, Input.Address_Standard_Street_1, Input.Address_Standard_City, Input.Address_Standard_Region, Input.Address_Standard_PostalCode, Input.Address_Standard_Country, AddressPacketLocation.Work),
					("Universal.AddressSubject.Postal", 2, Input.Address_Default is ContactDefaultAddress.Postal, Input.Address_Postal_Street_1,Input.Address_Postal_City, Input.Address_Postal_Region, Input.Address_Postal_PostalCode,  Input.Address_Postal_Country, AddressPacketLocation.Postal),
					("Universal.AddressSubject.Registered", 3, Input.Address_Default is ContactDefaultAddress.Registered, Input.Address_Registered_Street_1, Input.Address_Registered_City, Input.Address_Registered_Region, Input.Address_Registered_PostalCode, Input.Address_Registered_Country, AddressPacketLocation.Registered),
				})
			{
				// WithStreets takes the street lines as a collection; this source has a single
				// street line per slot.
				yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>
				{
					Original					= {
						Id						= Frame.AggregateId(Id1, Subject),
						DisplayOrder			= Convert.ToInt64(DisplayOrder),
						Subject					= Subject,
						Location				= Location,
						IsPrimary				= IsPrimary,
						City					= City,
						Region					= Region,
						PostalCode				= PostalCode,
						Country					= Country,
						Parent					= PolymorphicIds.From(Id1, Type1),
					},
				}, [Street_1]).CreateIfValid();
			}
		}

		if (Include_ContactPhoneNumber.IsEnabled(false))
		{
			// Location and Kind alone would collide, since Phone_Work and Phone_Direct are both
			// Work/Voice, so the position from WithIndexes is added to the id to keep the five
			// slots distinct.
			foreach (var (DisplayOrder, (Number, Location, Kind)) in
				new[]
				{
					(Input.Phone_Work, AddressPacketLocation.Work, PhoneAddressPacketKind.Voice),
					(Input.Phone_Home, AddressPacketLocation.Home, PhoneAddressPacketKind.Voice),
					(Input.Phone_Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax),
					(Input.Phone_Mobile, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Voice),
					(Input.Phone_Direct, AddressPacketLocation.Work, PhoneAddressPacketKind.Voice),
				}.WithIndexes())
			{
				yield return new Frame<PhoneAddressPacket>
				{
					Original		= {
						Id			= Frame.AggregateId(Id1, $"{Location}", $"{Kind}", $"{DisplayOrder}"),
						Kind		= Kind,
						DisplayOrder= Convert.ToInt64(DisplayOrder),
						Location	= Location,
						PhoneNumber	= Number,
						Parent		= PolymorphicIds.From(Id1, Type1),
					},
				}.CreateIfValid();
			}
		}

		if (Include_ContactWebAddress.IsEnabled(false))
		{
			yield return new Frame<WebAddressPacket>
			{
				Original				= {
					Id					= Id1,
					Value				= Input.Website,
					Parent				= PolymorphicIds.From(Id1, Type1),
				},
			}.CreateIfValid();
		}

		if (Include_ContactEmailAddress.IsEnabled(false))
		{
			// Up to three emails, ids made from the contact id plus the slot number 1 to 3, all
			// with no location.
			foreach (var (DisplayOrder, Value) in
				new[]
				{
					(1, Input.Email1),
					(2, Input.Email2),
					(3, Input.Email3),
				})
			{
				yield return new Frame<EmailAddressPacket>
				{
					Original			= {
						Id				= Frame.AggregateId(Id1, $"{DisplayOrder}"),
						DisplayOrder	= Convert.ToInt64(DisplayOrder),
						Location		= AddressPacketLocation.None,
						Value			= Value,
						Parent			= PolymorphicIds.From(Id1, Type1),
					},
				}.CreateIfValid();
			}
		}

		if (Include_ContactCustomFieldValue.IsEnabled(false))
		{
			// Bank-related values; the definition id is aggregated from the contact table type and
			// the field name, so one definition is shared by all contacts while the value id adds
			// the contact id.
			foreach (var (Id2, Value) in
				new[]
				{
					(CustomFieldDefinitionPacketNames.Account_Number, Input.Custom_AccountNumber),
					(Custom_Contact_BsbNumber, Input.Custom_BsbNumber),
					(Custom_Contact_EftAccountName, Input.Custom_EftAccountName),
					(Custom_Contact_International_BranchCode, Input.Custom_International_BranchCode),
					(Custom_Contact_International_AccountNumber, Input.Custom_International_AccountNumber),
					(Custom_Contact_SwiftCode, Input.Custom_SwiftCode),
					(CustomFieldDefinitionPacketNames.Account_Name, Input.Custom_AccountName),
					(CustomFieldDefinitionPacketNames.Bank_Name, Input.Custom_BankName),
				})
			{
				yield return new Frame<CustomFieldValuePacket>
				{
					Original							= {
						Id								= Frame.AggregateId(Id1, Id2),
						Value							= Value,
						Parent							= PolymorphicIds.From(Id1, Type1),
						CustomFieldDefinition			= {
							Id							= Frame.AggregateId(Type1, Id2),
						},
					},
				}.CreateIfValid();
			}
		}

		// The same include flag also drives this second group, whose definitions are scoped to the
		// contact's type instead of the table type.
		if (Include_ContactCustomFieldValue.IsEnabled(false))
		{
			// The contact type is asserted non-null here and used as the lookup key into the
			// cached options, with null given as the fallback when the key is absent.
			var ContactType_Id = Input.Custom_ContactType!;
			var ContactType_Options = ContactTypeOptions.ById.TryGetValue(ContactType_Id, null);

			foreach (var (Id2, Value) in
				new[]
				{
					(ContactColumn.DateOfBirth, CustomFieldValuePacket.StringValue(Input.Custom_DateOfBirth)),
					(ContactColumn.Gender, Input.Custom_Gender),
					(ContactColumn.SearchName, Input.Custom_Name_Search),
					(ContactColumn.Acn, Input.Custom_Acn),
					(ContactColumn.Abn, Input.Custom_Abn),
					(ContactColumn.Tfn, Input.Custom_Tfn),
					(ContactColumn.Name, Input.Name),
					(ContactColumn.Name_First, Input.Name_First),
					(ContactColumn.Name_Middle, Input.Name_Middle),
					(ContactColumn.Name_Last, Input.Name_Last),
					(ContactColumn.Name_Short, Input.Name_Short),
					(ContactColumn.Name_Long, Input.Name_Long),
					(ContactColumn.Title, Input.Title),
					(ContactColumn.Occupation, Input.Custom_Occupation),
					(ContactColumn.Prefix, Input.Prefix),
				})
			{
				var Status = PacketStatus.Hidden;

				// A value is Active only when options exist for the type, an entry exists for this
				// column, and its Visibility is set and not Hidden; any missing step leaves it
				// Hidden.
				if (ContactType_Options?.Entries?.TryGetValue(Id2)?.Visibility is not null and not ContactTypeOptionVisibility.Hidden)
				{
					Status = PacketStatus.Active;
				}

				// For type T, column Gender and contact 42 the value id aggregates T, Gender and
				// 42, while the definition id aggregates only T and Gender, shared by every
				// contact of type T.
				yield return new Frame<CustomFieldValuePacket>
				{
					Original							= {
						Status							= Status,
						Id								= Frame.AggregateId(ContactType_Id, $"{Id2}", Id1),
						Value							= Value,
						Parent							= PolymorphicIds.From(Id1, Type1),
						CustomFieldDefinition			= {
							Id							= Frame.AggregateId(ContactType_Id, $"{Id2}"),
						},
					},
				}.CreateIfValid();
			}
		}

		// At most one note per contact, reusing the contact id, with the note text wrapped by
		// TextMember.FromText.
		if (Include_ContactNote.IsEnabled(false)) yield return new Frame<NotePacket>
		{
			Original				= {
				Id					= Id1,
				Description			= TextMember.FromText(Input.Note),
				Parent				= PolymorphicIds.From(Id1, Type1),
			},
		}.CreateIfValid();

		if (Include_ContactRelatedContact.IsEnabled(false))
		{
			var Id2 = $"{Input.ParentContactId}";

			// This contact is recorded as the Employee side and the contact named by
			// ParentContactId as the Employer side; reusing Id1 as the id allows one such link per
			// contact.
			yield return new Frame<ContactRelatedEntityPacket>
			{
				Original				= {
					Id					= Id1,
					Parent				= {
						Type			= Type1,
						Id				= Id1,
						Kind			= ContactRelatedEntityPacketKind.Employee,
					},
					Child				= {
						Type			= Type1,
						Id				= Id2,
						Kind			= ContactRelatedEntityPacketKind.Employer,
					},
				},
			}.CreateIfValid();
		}

		if (Include_ContactCategoryParticipatingContact.IsEnabled(false))
		{
			// Places the contact in the category whose id is its contact type, again asserted
			// non-null, with the contact id as the membership id.
			yield return new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original				= {
					Id					= Id1,
					ContactCategory		= {
						Id				= Input.Custom_ContactType!,
					},
					Participant			= {
						Type			= Type1,
						Id				= Id1,
					},
				},
			}.CreateIfValid();
		}
	}
}
