/*
 * Turns one legacy Client row into a lazy stream of migration frames: up to four person contacts
 * (the client, spouse, emergency contact and POC), then their email addresses, phone numbers,
 * postal addresses, a note and custom field values. ConvertItemAsync works out every contact id
 * first and blanks the ids of secondary contacts that have no name. Each later section attaches
 * its child records to those ids, so a blanked id also drops that person's children. Each section
 * runs only when its matching Include_ flag is enabled, and sections are yielded in a fixed order
 * with contacts first.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

/// <summary>
/// Supplies the per-row conversion for Client inputs by overriding ConvertItemAsync of the base
/// Agent.
/// </summary>
internal class ClientAgent : Agent<Client, Include_Any>
{
    /// <summary>
    /// The six required flags are set at construction and read only inside ConvertItemAsync. Each
    /// one switches a whole section on or off for all four contacts at once, so disabling
    /// Include_ContactNote stops the note without affecting emails or phones.
    /// </summary>
    public required Include_Contact                  Include_Contact                  { protected get; init; }
    public required Include_ContactEmailAddress      Include_ContactEmailAddress      { protected get; init; }
    public required Include_ContactPhoneNumber       Include_ContactPhoneNumber       { protected get; init; }
    public required Include_ContactPostalAddress     Include_ContactPostalAddress     { protected get; init; }
    public required Include_ContactNote              Include_ContactNote              { protected get; init; }
    public required Include_ContactCustomFieldValue  Include_ContactCustomFieldValue  { protected get; init; }

    /// <summary>
    /// Yields frames one at a time. Every id it emits is built from Input.Id, either directly
    /// through the four GetClient...ContactId helpers or from those ids through Frame.AggregateId.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
    {
        // All four ids are keyed on the same Input.Id through separate helpers, so the client and
        // its three related people each get their own contact id per row.
        var contactId     = GetClientContactId(Input.Id);
        var spouseId      = GetClientSpouseContactId(Input.Id);
        var emergencyId   = GetClientEmergencyContactId(Input.Id);
        var pocId         = GetClientPocContactId(Input.Id);

        // A secondary contact counts as present only if its first or last name is non-blank.
        // Email, phone or custom field data for an unnamed spouse, emergency contact or POC is
        // dropped, because every later section skips blank parent ids. The client's own id is
        // never blanked here.
        if (Input.Spouse_Name_First.IsBlank() && Input.Spouse_Name_Last.IsBlank())
            spouseId = null;
        if (Input.Emergency_Name_First.IsBlank() && Input.Emergency_Name_Last.IsBlank())
            emergencyId = null;
        if (Input.POC_Name_First.IsBlank() && Input.POC_Name_Last.IsBlank())
            pocId = null;

        // Only the client has a middle name; the other three rows pass null. Contact frames go
        // through Create, while every child section below uses CreateIfValid.
        if (Include_Contact.IsEnabled())
            foreach (var (id, kind, first, middle, last) in new[]
            {
                (contactId   , ContactPacketKind.Person, Input.Me_Name_First     , Input.Me_Name_Middle, Input.Me_Name_Last     ),
                (spouseId    , ContactPacketKind.Person, Input.Spouse_Name_First , null                , Input.Spouse_Name_Last  ),
                (emergencyId , ContactPacketKind.Person, Input.Emergency_Name_First , null                , Input.Emergency_Name_Last  ),
                (pocId       , ContactPacketKind.Person, Input.POC_Name_First , null                , Input.POC_Name_Last  ),
            })
                if (id.IsNotBlank())
                    yield return new Frame<ContactPacket>
                    {
                        Original =
                        {
                            Id = id,
                            Kind = kind,
                            FirstName = first,
                            MiddleName = middle,
                            LastName = last,
                        },
                    }.Create();

        // The client has two emails with display orders 1 and 2, and the others have one each. The
        // id is AggregateId(parentId, order), so the client's second email gets
        // AggregateId(contactId, "2") and the spouse's first gets AggregateId(spouseId, "1").
        // Order numbers must stay unique per parent in this array to keep ids distinct. Blank
        // email values still reach CreateIfValid, which decides whether a frame is produced.
        if (Include_ContactEmailAddress.IsEnabled())
            foreach (var (parentTable, parentId, value, order) in new[]
            {
                (MigrationDbContextTables.ContactPacket, contactId  , Input.Me_Email1       , 1),
                (MigrationDbContextTables.ContactPacket, contactId  , Input.Me_Email2       , 2),
                (MigrationDbContextTables.ContactPacket, spouseId  , Input.Spouse_Email1    , 1),
                (MigrationDbContextTables.ContactPacket, emergencyId  , Input.Emergency_Email1    , 1),
                (MigrationDbContextTables.ContactPacket, pocId  , Input.POC_Email1    , 1),
            })
                if (parentId.IsNotBlank())
                    yield return new Frame<EmailAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(parentId, $"{order}"),
                            DisplayOrder = order,
                            Value = value,
                            Parent = PolymorphicIds.From(parentId, parentTable),
                        },
                    }.CreateIfValid();

        // Client phones 1 to 4 carry a type column. Spouse, emergency and POC phones have no type,
        // so null is passed as kind. Display orders follow the same per-parent numbering as
        // emails, which gives ids like AggregateId(contactId, "3") for the client's third phone.
        if (Include_ContactPhoneNumber.IsEnabled())
            foreach (var (parentTable, parentId, kind, order, number, extension) in new[]
            {
                (MigrationDbContextTables.ContactPacket, contactId  , Input.Me_Phone1_Type    , 1, Input.Me_Phone1       , Input.Me_Phone1_Ext),
                (MigrationDbContextTables.ContactPacket, contactId  , Input.Me_Phone2_Type    , 2, Input.Me_Phone2       , Input.Me_Phone2_Ext),
                (MigrationDbContextTables.ContactPacket, contactId  , Input.Me_Phone3_Type    , 3, Input.Me_Phone3       , Input.Me_Phone3_Ext),
                (MigrationDbContextTables.ContactPacket, contactId  , Input.Me_Phone4_Type    , 4, Input.Me_Phone4       , Input.Me_Phone4_Ext),
                (MigrationDbContextTables.ContactPacket, spouseId   , null                    , 1, Input.Spouse_Phone1   , Input.Spouse_Phone1_Ext),
                (MigrationDbContextTables.ContactPacket, emergencyId, null                    , 1, Input.Emergency_Phone1, Input.Emergency_Phone1_Ext),
                (MigrationDbContextTables.ContactPacket, pocId      , null                    , 1, Input.POC_Phone1       , Input.POC_Phone1_Ext),
            })
                if (parentId.IsNotBlank())
                {
                    // The same raw type string feeds two parsers, one for the phone kind and one
                    // for the location, so a single legacy value fills both fields.
                    var phoneKind = PhoneAddressPacketKinds.Parse(kind);
                    var addressLocation = AddressPacketLocations.Parse(kind);
                    yield return new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(parentId, $"{order}"),
                            Kind = phoneKind,
                            DisplayOrder = order,
                            Location = addressLocation,
                            PhoneNumber = number,
                            Extension = extension,
                            Parent = PolymorphicIds.From(parentId, parentTable),
                        },
                    }.CreateIfValid();
                }

        // Only the client gets postal addresses, numbered 1 to 3. Region, postal code and country
        // are grouped in a nested tuple and deconstructed as one element. The third address has no
        // country column, so it passes a null typed as string.
        if (Include_ContactPostalAddress.IsEnabled())
            foreach (var (parentTable, parentId, order, kind, line1, line2, city,
                                                 (region, postalCode, country)) in new[]
            {
                // only adding 3 max for me
                (MigrationDbContextTables.ContactPacket, contactId  , 1, Input.Me_Address1_Type       , Input.Me_Address1_Line1       , Input.Me_Address1_Line2       , Input.Me_Address1_City, (Input.Me_Address1_Region      , Input.Me_Address1_PostalCode      , Input.Me_Address1_Country)),
                (MigrationDbContextTables.ContactPacket, contactId  , 2, Input.Me_Address2_Type       , Input.Me_Address2_Line1       , Input.Me_Address2_Line2       , Input.Me_Address2_City, (Input.Me_Address2_Region      , Input.Me_Address2_PostalCode      , Input.Me_Address2_Country)),
                (MigrationDbContextTables.ContactPacket, contactId  , 3, Input.Me_Address3_Type       , Input.Me_Address3_Line1       , Input.Me_Address3_Line2       , Input.Me_Address3_City, (Input.Me_Address3_Region      , Input.Me_Address3_PostalCode      , (string)null)),
            })
                if (parentId.IsNotBlank())
                {
                    // As with phones, the raw type string is parsed into Location, and the
                    // unparsed value is also kept as Subject. Both street lines are set through
                    // WithStreets before CreateIfValid rather than in the initializer.
                    var location = AddressPacketLocations.Parse(kind);
                    yield return new Frame<PostalAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(parentId, $"{order}"),
                            DisplayOrder = order,
                            Subject = kind,
                            Location = location,
                            City = city,
                            Region = region,
                            PostalCode = postalCode,
                            Country = country,
                            Parent = PolymorphicIds.From(parentId, parentTable),
                        },
                    }.WithStreets([line1, line2])
                    .CreateIfValid();
                }

        // There is one note per client with fixed order 1, which gives the id
        // AggregateId(contactId, "1"). The text is wrapped through TextMember.FromText rather than
        // assigned directly.
        if (Include_ContactNote.IsEnabled())
            foreach (var (parentTable, parentId, order, note) in new[]
            {
                (MigrationDbContextTables.ContactPacket, contactId, 1, Input.Me_Note),
            })
                if (parentId.IsNotBlank())
                    yield return new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(parentId, $"{order}"),
                            Description = TextMember.FromText(note),
                            Parent = PolymorphicIds.From(parentId, parentTable),
                        },
                    }.CreateIfValid();

        // Eleven fields belong to the client and two, birth date and SSN, to the POC; the spouse
        // and emergency contact get none. Each value id combines the parent id with the field
        // name, so the POC birth date becomes AggregateId(pocId, Birth_Date). The definition id
        // combines the parent table with the field name, so every contact's value for the same
        // field points to one shared definition. Every raw value, including dates and the deceased
        // flag, is wrapped with StringValue.
        if (Include_ContactCustomFieldValue.IsEnabled())
            foreach (var (parentTable, parentId, customFieldId, value) in new[]
            {
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.Death_IsDeceased    , CustomFieldValuePacket.StringValue(Input.Me_Custom_Deceased     )),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Me_Custom_DoB          )),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Input.Me_Custom_DoD          )),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldValuePacket.StringValue(Input.Me_Custom_DriversLicense_Number)),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.DriversLicense_Issuer, CustomFieldValuePacket.StringValue(Input.Me_Custom_DriversLicense_State )),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.Gender              , CustomFieldValuePacket.StringValue(Input.Me_Custom_Gender            )),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.Language_Native     , CustomFieldValuePacket.StringValue(Input.Me_Custom_Language          )),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.Marriage_Status     , CustomFieldValuePacket.StringValue(Input.Me_Custom_Marital_Status    )),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.Name_Nickname        , CustomFieldValuePacket.StringValue(Input.Me_Custom_Nickname          )),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.Race                 , CustomFieldValuePacket.StringValue(Input.Me_Custom_Race              )),
                (MigrationDbContextTables.ContactPacket, contactId, CustomFieldDefinitionPacketNames.SocialSecurityNumber , CustomFieldValuePacket.StringValue(Input.Me_Custom_Ssn               )),
                (MigrationDbContextTables.ContactPacket, pocId    , CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.POC_Custom_DoB      )),
                (MigrationDbContextTables.ContactPacket, pocId    , CustomFieldDefinitionPacketNames.SocialSecurityNumber , CustomFieldValuePacket.StringValue(Input.POC_Custom_Ssn   )),
            })
                if (parentId.IsNotBlank())
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(parentId, customFieldId),
                            Value = value,
                            Parent = PolymorphicIds.From(parentId, parentTable),
                            CustomFieldDefinition =
                            {
                                Id = Frame.AggregateId(parentTable, customFieldId),
                            },
                        },
                    }.CreateIfValid();
    }
}
