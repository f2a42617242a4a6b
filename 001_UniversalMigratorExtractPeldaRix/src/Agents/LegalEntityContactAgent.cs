/*
 * Converts each legacy legal-entity contact record into one contact packet plus child postal
 * address, phone, email, web and custom-field packets, streamed as frames. GetItemsAsync supplies
 * the records from the injected cache, and ConvertItemAsync yields the frames for one record, with
 * each section switched on or off by its own Include flag. Every child packet reuses the record's
 * packetId and points back to it through a polymorphic parent reference to the contact packet
 * table. Child ids are built from that packetId plus a per-slot tag, so each slot gets its own id.
 * When the record has a linked company, the contact is emitted as a company-kind packet rather
 * than a person.
 */
#region using

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Extract.PeldaRix.Agents;

/// <summary>
/// The Include_* properties are switches read with IsEnabled, and each one gates exactly one
/// section of ConvertItemAsync's output.
/// </summary>
internal class LegalEntityContactAgent : Agent<LegalEntityContact, Include_Any>
{
	public required Include_Contact Include_Contact       { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress   { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber   { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress   { protected get; init; }
	public required Include_ContactWebAddress Include_ContactWebAddress   { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue   { protected get; init; }
	/// <summary>
	/// The record source that GetItemsAsync hands back unchanged.
	/// </summary>
	public required LegalEntityContactCache Cache                         { protected get; init; }
	/// <summary>
	/// Passed to LegalEntityContactId together with the record id to derive the packet id.
	/// </summary>
	public required LegalEntity_PromotedTo_Company PromotedLegalEntities  { protected get; init; }
	/// <summary>
	/// Lookup used by AgentHelpers.GetLegalEntityCompany to find the company linked to a record.
	/// </summary>
	public required CompanyContactCache CompanyContacts                   { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( LegalEntityContact Input, QueryExtractorInputContext InputContext )
	{
		// Computed before any section runs, so child packets carry the same parent id even when
		// Include_Contact is disabled and no contact frame is produced.
		var packetId   = LegalEntityContactId( Input.Id, PromotedLegalEntities );
		// Names the contact packet table as the parent type inside every PolymorphicIds.From
		// reference below.
		var parentRef  = MigrationDbContextTables.ContactPacket;

		if ( Include_Contact.IsEnabled() )
		{
			// Both stored local timestamps are tagged with TargetTimeZone.Value before going into
			// Created and Updated.
			var createdAt = Input.Created_At_Local.WithTimeZone( TargetTimeZone.Value );
			var updatedAt = Input.Updated_At_Local.WithTimeZone( TargetTimeZone.Value );

			var kind         = ContactPacketKind.Person;
			var first        = Input.FirstName;
			var middle       = Input.MiddleName;
			var last         = Input.LastName;
			var prefix       = Input.Salutation;
			var suffix       = Input.Suffix;
			// These two stay empty for a person and are filled only by the linked-company branch
			// below.
			var fullName     = WellKnown.EmptyString;
			var referenceCode = WellKnown.EmptyString;

			// A non-null result turns the packet into a company. All person name parts are
			// blanked, FullName takes the company name (empty if that name is null), and
			// ReferenceCode becomes the company Id as text, so Id 42 gives "42".
			var linkedCompany = AgentHelpers.GetLegalEntityCompany( Input, CompanyContacts );
            if ( linkedCompany != null )
            {
                first        = WellKnown.EmptyString;
                middle       = WellKnown.EmptyString;
                last         = WellKnown.EmptyString;
                prefix       = WellKnown.EmptyString;
                suffix       = WellKnown.EmptyString;
                kind         = ContactPacketKind.Company;
                fullName     = linkedCompany.Name ?? WellKnown.EmptyString;                
                referenceCode = $"{linkedCompany.Id}";
            }

            // The contact frame uses Create, unlike every child frame in this method, which goes
            // through CreateIfValid.
            yield return new Frame<ContactPacket>
			{
				Original =
				{
					Id                    = packetId,
					Kind                  = kind,
					ReferenceCode         = referenceCode,
					FullName              = fullName,
					Prefix                = prefix,
					FirstName             = first,
					MiddleName            = middle,
					LastName              = last,
					Suffix                = suffix,
					Created               = { At = createdAt },
					Updated               = { At = updatedAt },
				},
			}.Create();
		}

		// Postal Addresses (Address1, Address2)
		if ( Include_ContactPostalAddress.IsEnabled() )
		{
			(string Tag, AddressPacketLocation Location, int Order, string Street, string City, string Region, string Postal, string Country)[] postals =
			[
				(Input.Context.Xml.C().Address1, AddressPacketLocation.Business, 1, Input.Address1, Input.Address1_City, Input.Address1_Region, Input.Address1_PostalCode, Input.Address1_Country),
				(Input.Context.Xml.C().Address2,AddressPacketLocation.Business, 2, Input.Address2, Input.Address2_City, Input.Address2_Region, Input.Address2_PostalCode, Input.Address2_Country),
			];

			// Each address slot's id combines packetId with that slot's tag, so Address1 and
			// Address2 get different ids. Both slots are Business with display orders 1 and 2. The
			// street text is split into lines with SplitLine before WithStreets is applied.
			foreach ( var (tag, location, order, street, city, region, postal, country) in postals )
			{
				yield return
					new Frame<PostalAddressPacket>
						{
							Original =
							{
								Id           = Frame.AggregateId( packetId, tag ),
								DisplayOrder = order,
								Location     = location,
								City         = city,
								Region       = region,
								PostalCode   = postal,
								Country      = country,
								Parent       = PolymorphicIds.From( packetId, parentRef ),
							},
						}.WithStreets( street.SplitLine() ).CreateIfValid();
			}
		}

		// Phone Numbers
		if ( Include_ContactPhoneNumber.IsEnabled() )
		{
			(string Tag, AddressPacketLocation Location, PhoneAddressPacketKind PhoneKind, int Order, string? Number)[] phones =
			[
				(Input.Context.Xml.C().Phone_Business,AddressPacketLocation.Business, PhoneAddressPacketKind.Phone,  1, Input.Phone_Business),
				(Input.Context.Xml.C().Phone_Home,     AddressPacketLocation.Personal, PhoneAddressPacketKind.Phone,  2, Input.Phone_Home),
				(Input.Context.Xml.C().Phone_Fax,      AddressPacketLocation.Business, PhoneAddressPacketKind.Fax,    3, Input.Phone_Fax),
				(Input.Context.Xml.C().Phone_Beeper,   AddressPacketLocation.Mobile,   PhoneAddressPacketKind.Pager,  4, Input.Phone_Beeper),
				(Input.Context.Xml.C().Phone_Cellular, AddressPacketLocation.Mobile,   PhoneAddressPacketKind.Phone,  5, Input.Phone_Cellular),
				(Input.Context.Xml.C().Phone_Other,    AddressPacketLocation.Other,    PhoneAddressPacketKind.Phone,  6, Input.Phone_Other),
			];

			// The six phone slots have fixed display orders 1 to 6, and each has its own kind and
			// location. For example, Beeper becomes a Mobile Pager and Fax becomes a Business Fax.
			// Numbers are passed through as they are, including null.
			foreach ( var (tag, location, kind, order, number) in phones )
			{
				yield return
					new Frame<PhoneAddressPacket>
						{
							Original =
							{
								Id           = Frame.AggregateId( packetId, tag ),
								Kind         = kind,
								DisplayOrder = order,
								Location     = location,
								PhoneNumber  = number,
								Parent       = PolymorphicIds.From( packetId, parentRef ),
							},
						}.CreateIfValid();
			}
		}

		// Emails
		if ( Include_ContactEmailAddress.IsEnabled() )
		{
			(string Tag, int Order, AddressPacketLocation Location, string? Value)[] emails =
			[
				(Input.Context.Xml.C().Email_Work,  1, AddressPacketLocation.Business, Input.Email_Work),
				(Input.Context.Xml.C().Email_Home,  2, AddressPacketLocation.Personal, Input.Email_Home),
			];

			// Work email is Business with order 1, and home email is Personal with order 2. The
			// ids follow the same packetId-plus-tag scheme as the phones.
			foreach ( var (tag, order, location, value) in emails )
			{
				yield return
					new Frame<EmailAddressPacket>
						{
							Original =
							{
								Id           = Frame.AggregateId( packetId, tag ),
								DisplayOrder = order,
								Location     = location,
								Value        = value,
								Parent       = PolymorphicIds.From( packetId, parentRef ),
							},
						}.CreateIfValid();
			}
		}

		// Websites
		if ( Include_ContactWebAddress.IsEnabled() )
		{
			(int Order, string? Url, AddressPacketLocation Location)[] webs =
			[
				(1, Input.Website_Primary,         AddressPacketLocation.Business),
				(2, Input.Website_Secondary,       AddressPacketLocation.Business),
			];

			// Unlike the other sections, web ids use the display order as the tag, so the two
			// slots get the tags "1" and "2".
			foreach ( var (order, url, location) in webs )
			{
				yield return
					new Frame<WebAddressPacket>
						{
							Original =
							{
								Id           = Frame.AggregateId( packetId, $"{order}" ),
								DisplayOrder = order,
								Location     = location,
								Value        = url,
								Parent       = PolymorphicIds.From( packetId, parentRef ),
							},
						}.CreateIfValid();
			}
		}

		// Additional Values
		if ( Include_ContactCustomFieldValue.IsEnabled() )
		{
			(string Tag, string? Value)[] extras =
			[
				(CustomFieldDefinitionPacketNames.Birth_Date,CustomFieldValuePacket.StringValue( Input.Date_Of_Birth )),
				(CustomFieldDefinitionPacketNames.SocialSecurityNumber,Input.SSN ?? WellKnown.EmptyString),
				(CustomFieldDefinitionPacketNames.DriversLicense_Number,Input.Drivers_License ?? WellKnown.EmptyString),
				(CustomFieldDefinitionPacketNames.Height,Input.Height ?? WellKnown.EmptyString),
				(CustomFieldDefinitionPacketNames.Weight,Input.Weight ?? WellKnown.EmptyString),
				(CustomFieldDefinitionPacketNames.BarNumber,Input.Custom_BarNumber),
			];

			// SSN, license, height and weight turn null into an empty string. BarNumber is passed
			// as it is, and the birth date goes through CustomFieldValuePacket.StringValue.
			foreach ( var (tag, value) in extras )
			{
				yield return
					new Frame<CustomFieldValuePacket>
						{
							Original =
							{
								Id            = Frame.AggregateId( MigrationDbContextTables.ContactPacket, packetId, tag ),
								Value         = value,
								Parent        = PolymorphicIds.From( packetId, parentRef ),
								CustomFieldDefinition =
								{
									Id = Frame.AggregateId( MigrationDbContextTables.ContactPacket, tag ),
								},
							},
						}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// The cache is returned directly as the async stream of records to convert, and the token is
	/// not used here.
	/// </summary>
	protected override IAsyncEnumerable<LegalEntityContact> GetItemsAsync( CancellationToken Token ) => Cache;
}
