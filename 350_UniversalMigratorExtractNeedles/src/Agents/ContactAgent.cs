/*
 * Turns one legacy Contact record into a stream of packets: a contact packet, then phone, email,
 * web and custom-field-value packets. Each group is switched on or off by its own include flag
 * through FlagOptions.IsEnabled. Every child packet's Id comes from Frame.AggregateId, built from
 * the contact id plus a fixed slot or definition name. Each child's Parent points back to that
 * contact id and the ContactPacket table name, so children carry the link even when the contact
 * packet itself is disabled. The contact packet goes through Create, and every child goes through
 * CreateIfValid.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

#pragma warning disable CS1591

namespace UniversalMigrator.Extract.Needles.Agents
;

/// <summary>
/// Agent over Contact input whose five required include properties are set once at construction and
/// readable only by derived types; each one gates one section of ConvertItemAsync.
/// </summary>
internal class ContactAgent
	: Agent < Contact
	, Include_Any >
{
	public required Include_Contact Include_Contact
	{ protected get; init; }

	public required Include_ContactPhoneNumber Include_ContactPhoneNumber
	{ protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress
	{ protected get; init; }

	public required Include_ContactWebAddress Include_ContactWebAddress
	{ protected get; init; }

	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue
	{ protected get; init; }

	/// <summary>
	/// Sections run in a fixed order (contact, phones, emails, web, custom fields) and do not
	/// depend on each other, so turning one flag off leaves the other outputs unchanged.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
	{
		// Computed once and reused as the base of every child Id and every Parent reference below.
		string ContactId = GetContactId(Input.Id);
		// This is the ContactPacket table name, not a record id; it serves as the type tag in
		// Parent and as a prefix for custom field definition ids.
		string ContactPacketId = MigrationDbContextTables.ContactPacket;
		if (FlagOptions
				.IsEnabled(Include_Contact))
		{
			// Null text fields become empty strings. Kind follows IsCompany: true gives Company,
			// false gives Person. Both timestamps are legacy local times tagged with
			// TargetTimeZone; only Created gets a By, taken from Staff_Created or "" when that is
			// null.
			Frame < ContactPacket > ContactPacket = new()
			{
				Original =
				{ Id = ContactId
				, Kind = Input.IsCompany ? ContactPacketKind.Company : ContactPacketKind.Person
				, FullName = Input.FullName ?? ""
				, Prefix = Input.Prefix ?? ""
				, FirstName = Input.First_Name ?? ""
				, MiddleName = Input.MiddleInitial ?? ""
				, LastName = Input.Last_Long_Name ?? ""
				, Suffix = Input.Suffix ?? ""
				, Created = { At = Input.Date_Created_Local.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(Input.Staff_Created ?? "") }
				, Updated = { At = Input.Date_Modified_Local.WithTimeZone(TargetTimeZone.Value) }
				}
			};
			yield return ContactPacket.Create();
		}
		if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
		{
			// Ten fixed phone slots. Each slot name, joined with ContactId, gives a packet id that
			// stays the same on every run. Car and Pager both map to Cell, and Fax uses Work with
			// the Fax kind. Only Other1 to Other5 get display orders 1 to 5; every other slot uses
			// 0.
			var AddressPacketSources =
				new[]
					{ (Id: "Home"
					  , Location: AddressPacketLocation.Home
					  , Kind: PhoneAddressPacketKind.Phone
					  , DisplayOrder: 0
					  , PhoneInput: Input.Home_Phone
					  , ExtInput: Input.Home_Ext)
					, (Id: "Work"
					  , Location: AddressPacketLocation.Work
					  , Kind: PhoneAddressPacketKind.Phone
					  , DisplayOrder: 0
					  , PhoneInput: Input.Work_Phone
					  , ExtInput: Input.Work_Ext)
					, (Id: "Fax"
					  , Location: AddressPacketLocation.Work
					  , Kind: PhoneAddressPacketKind.Fax
					  , DisplayOrder: 0
					  , PhoneInput: Input.Fax_Number
					  , ExtInput: Input.Fax_Ext)
					, (Id: "Car"
					  , Location: AddressPacketLocation.Cell
					  , Kind: PhoneAddressPacketKind.Phone
					  , DisplayOrder: 0
					  , PhoneInput: Input.Car_Phone
					  , ExtInput: Input.Car_Ext)
					, (Id: "Other1"
					  , Location: AddressPacketLocation.Other
					  , Kind: PhoneAddressPacketKind.Phone
					  , DisplayOrder: 1
					  , PhoneInput: Input.Other1_Phone
					  , ExtInput: Input.Other1_Ext)
					, (Id: "Other2"
					  , Location: AddressPacketLocation.Other
					  , Kind: PhoneAddressPacketKind.Phone
					  , DisplayOrder: 2
					  , PhoneInput: Input.Other2_Phone
					  , ExtInput: Input.Other2_Ext)
					, (Id: "Other3"
					  , Location: AddressPacketLocation.Other
					  , Kind: PhoneAddressPacketKind.Phone
					  , DisplayOrder: 3
					  , PhoneInput: Input.Other3_Phone
					  , ExtInput: Input.Other3_Ext)
					, (Id: "Other4"
					  , Location: AddressPacketLocation.Other
					  , Kind: PhoneAddressPacketKind.Phone
					  , DisplayOrder: 4
					  , PhoneInput: Input.Other4_Phone
					  , ExtInput: Input.Other4_Ext)
					, (Id: "Other5"
					  , Location: AddressPacketLocation.Other
					  , Kind: PhoneAddressPacketKind.Phone
					  , DisplayOrder: 5
					  , PhoneInput: Input.Other5_Phone
					  , ExtInput: Input.Other5_Ext)
					, (Id: "Pager"
					  , Location: AddressPacketLocation.Cell
					  , Kind: PhoneAddressPacketKind.Pager
					  , DisplayOrder: 0
					  , PhoneInput: Input.Beeper_Number
					  , ExtInput: Input.Beeper_Ext)
					}
					;
			foreach ((string Id, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int DisplayOrder, string PhoneInput, string ExtInput) in AddressPacketSources)
			{
				// Unlike the contact fields, phone and extension are passed through without null
				// coalescing, so deciding what counts as usable is left to CreateIfValid.
				Frame < PhoneAddressPacket >? AddressPacket = new Frame < PhoneAddressPacket >()
				{
					Original =
					{ Id = Frame.AggregateId(ContactId, Id)
					, Kind = Kind
					, DisplayOrder = DisplayOrder
					, Location = Location
					, PhoneNumber = PhoneInput
					, Extension = ExtInput
					, Parent = PolymorphicIds.From(ContactId, ContactPacketId)
					}
				}.CreateIfValid();
				yield return AddressPacket;
			}
		}
		{
			if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
			{
				// Three email slots, all at DisplayOrder 0 and told apart only by Location and
				// slot name.
				var EmailAddressPacketSources =
					new[]
						{ (Id: "Email_Primary"
						  , Location: AddressPacketLocation.Personal
						  , DisplayOrder: 0
						  , EmailInput: Input.Email_Primary)
						, (Id: "Email_Work"
						  , Location: AddressPacketLocation.Work
						  , DisplayOrder: 0
						  , EmailInput: Input.Email_Work)
						, (Id: "Email_Other"
						  , Location: AddressPacketLocation.Other
						  , DisplayOrder: 0
						  , EmailInput: Input.Email_Other)
						}
						;
				foreach ((string Id, AddressPacketLocation Location, int DisplayOrder, string EmailInput) in EmailAddressPacketSources)
				{
					yield return new Frame < EmailAddressPacket > { Original = { Id = Frame.AggregateId(ContactId, Id), DisplayOrder = DisplayOrder, Location = Location, Value = EmailInput, Parent = PolymorphicIds.From(ContactId, ContactPacketId) } }.CreateIfValid(); ;
				}
			}
		}
		{
			if (FlagOptions.IsEnabled(Include_ContactWebAddress))
			{
				// Website1 to Website3 all use the Other location, and their display orders 1 to 3
				// keep them in sequence.
				var WebAddressPacketSources =
					new[]
						{ (Id: "Website1"
						  , DisplayOrder: 1
						  , WebInput: Input.Website1
						  , Location: AddressPacketLocation.Other)
						, (Id: "Website2"
						  , DisplayOrder: 2
						  , WebInput: Input.Website2
						  , Location: AddressPacketLocation.Other)
						, (Id: "Website3"
						  , DisplayOrder: 3
						  , WebInput: Input.Website3
						  , Location: AddressPacketLocation.Other)
						}
						;
				foreach ((string Id, int DisplayOrder, string WebInput, AddressPacketLocation Location) in WebAddressPacketSources)
				{
					yield return new Frame < WebAddressPacket > { Original = { Id = Frame.AggregateId(ContactId, Id), DisplayOrder = DisplayOrder, Location = Location, Value = WebInput, Parent = PolymorphicIds.From(ContactId, ContactPacketId) } }.CreateIfValid(); ;
				}
			}
		}
		if (FlagOptions
				.IsEnabled(Include_ContactCustomFieldValue))
		{
			// The gender value is stored as a composite id built from the table name, the Gender
			// definition name and the legacy text, rather than as the raw text. A null Gender
			// still produces an id, built with "".
			string GenderId = Frame.AggregateId(MigrationDbContextTables.ContactPacket
					, CustomFieldDefinitionPacketNames.Gender
					, Input.Gender ?? ""
					);
			// Dates and the IsDeceased value are converted to strings with
			// CustomFieldValuePacket.StringValue; every other entry is passed as the raw legacy
			// string.
			var PacketSources =
				new[]
					{ (Id: (CustomFieldDefinitionPacketNames.Name_AlsoKnownAs)
					  , Value: Input.AKA_Full
					  )
					, (Id: (CustomFieldDefinitionPacketNames.BarNumber)
					  , Value: Input.BarNumber
					  )
					, (Id: (CustomFieldDefinitionPacketNames.Birth_Date)
					  , Value: CustomFieldValuePacket.StringValue(Input
						   .Date_Of_Birth)
					  )
					, (Id: (CustomFieldDefinitionPacketNames.Death_Date)
					  , Value: CustomFieldValuePacket.StringValue(Input
						   .Date_Of_Death)
					  )
					, (Id: (CustomFieldDefinitionPacketNames.Death_IsDeceased)
					  , Value: CustomFieldValuePacket.StringValue(Input.IsDeceased)
					  )
					, (Id: (CustomFieldDefinitionPacketNames.Gender)
					  , Value: GenderId
					  )
					, (Id: (CustomFieldDefinitionPacketNames.Name_Nickname)
					  , Value: Input.AKA_First
					  )
					, (Id: (CustomFieldDefinitionPacketNames.SocialSecurityNumber)
					  , Value: Input.SSN_Number
					  )
					, (Id: (CustomFieldDefinitionPacketNames.Tax_IdentificationNumber)
					  , Value: Input.TIN_Number
					  )
					}
					;
			foreach ((string Id, string Value) in PacketSources)
			{
				// The value Id combines ContactId, the table name and the definition name, so each
				// contact gets one value id per definition. The definition Id omits ContactId, so
				// every contact refers to the same definition, for example ContactPacket plus the
				// BarNumber name.
				yield return new Frame < CustomFieldValuePacket >
				{ Original =
				{ Id = Frame.AggregateId(ContactId, ContactPacketId, Id)
				, Value = Value
				, Parent = PolymorphicIds.From(ContactId, ContactPacketId)
				, CustomFieldDefinition = { Id = Frame.AggregateId(ContactPacketId, Id) }
				}
				}.CreateIfValid(); ;
			}
		}
	}
}
