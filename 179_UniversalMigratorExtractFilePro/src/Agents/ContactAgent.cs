/*
 * Turns each legacy contact record, read from an injected cache, into a lazily yielded stream of
 * migration packets. These cover the contact itself, its addresses, email, phones, notes, custom
 * field values, category membership and links to related contacts. Each group is emitted only when
 * its include switch's IsEnabled returns true, so the switches decide which kinds of output
 * appear. Every child packet points back to the contact through the same derived contact id and
 * the contact packet table name. Child ids combine that id with an index, template or relation
 * kind, so they stay distinct within one contact and across contacts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

/// <summary>
/// Overrides the two Agent members that supply the items (from Cache) and convert one item into any
/// number of packet objects.
/// </summary>
internal class ContactAgent
    : Agent<Contact, Include_Any>
{
    /// <summary>
    /// Each include switch is required and init-only, so it must be set in the object initializer;
    /// its protected getter keeps it readable only from this class and subclasses.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    /// <summary>
    /// Source of the legacy contacts; GetItemsAsync hands it back as the item stream.
    /// </summary>
    public required ContactCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input,
        QueryExtractorInputContext InputContext)
    {
        // The migrated id used for the contact and as the parent of every child. The referenced
        // contacts below (introduced by, referred by, parent, employer) go through the same
        // GetContactId, so those links match the ids given to those contacts when they are
        // converted.
        var ContactId = GetContactId(Input.Id);

        // The table name serves both as the Type of each polymorphic parent or participant and as
        // the leading part of custom field aggregate ids.
        string ContactPacketType = MigrationDbContextTables.ContactPacket;

        // Any record whose Type_IsPerson is false is treated as a company; there is no third kind.
        var ContactKind = Input.Type_IsPerson
            ? ContactPacketKind.Person
            : ContactPacketKind.Company;

        // The contact packet is built with Create, while every child packet below goes through
        // CreateIfValid.
        if (Include_Contact.IsEnabled())
        {
            // OpenDate is placed in TargetTimeZone, whose Value is asserted non-null with the !
            // operator, so that zone must be set before conversion runs.
            var ingest = new Frame<ContactPacket>
            {
                Original =
                {
                    Id = ContactId,
                    Kind = ContactKind,
                    ReferenceCode = Input.ReferenceCode,
                    FullName = Input.Name_Full,
                    Prefix = Input.Name_Prefix,
                    FirstName = Input.Name_First,
                    MiddleName = Input.Name_Middle,
                    LastName = Input.Name_Last,
                    Title = Input.Title,
                    Created =
                    {
                        At = Input.OpenDate.WithTimeZone(TargetTimeZone.Value!),
                    },
                },
            }.Create();

            yield return ingest;
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Two fixed rows share one tuple shape. Postal carries attention-to and four street
            // lines but no city, region, postcode or country; Physical carries two street lines
            // plus city, region, postcode and country. The (string?)null casts give both rows the
            // same element types.
            var Addresses = new[]
            {
                (Index: 0, Subject: "Postal", Location: AddressPacketLocation.Postal,
                    AttentionTo: (string?)Input.Address_Postal_AttentionTo,
                    Street1: Input.Address_Postal_Line1,
                    Street2: Input.Address_Postal_Line2,
                    Street3: Input.Address_Postal_Line3,
                    Street4: Input.Address_Postal_Line4,
                    City: (string?)null,
                    Region: (string?)null,
                    PostalCode: (string?)null,
                    Country: (string?)null),
                (Index: 1, Subject: "Physical", Location: AddressPacketLocation.Work,
                    AttentionTo: (string?)null,
                    Street1: Input.Address_Physical_Line1,
                    Street2: Input.Address_Physical_Line2,
                    Street3: (string?)null,
                    Street4: (string?)null,
                    City: Input.Address_Physical_City,
                    Region: Input.Address_Physical_Region,
                    PostalCode: Input.Address_Physical_PostalCode,
                    Country: Input.Address_Physical_Country),
            };

            foreach (var address in Addresses)
            {
                // Id is the contact id aggregated with the row index, so index 0 and index 1 give
                // each contact two separate address ids, and DisplayOrder reuses that index. Four
                // street slots are always passed to WithStreets; for the physical row the last two
                // are null.
                var addressPacket = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, $"{address.Index}"),
                        DisplayOrder = address.Index,
                        Subject = address.Subject,
                        Location = address.Location,
                        AttentionTo = address.AttentionTo,
                        City = address.City,
                        Region = address.Region,
                        PostalCode = address.PostalCode,
                        Country = address.Country,
                        Parent = PolymorphicIds.From(ContactId, ContactPacketType),
                    },
                }
                    .WithStreets(
                    [
                        address.Street1,
                        address.Street2,
                        address.Street3,
                        address.Street4,
                    ])
                    .CreateIfValid();

                yield return addressPacket;
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // A single work email marked primary. Its Id is the bare contact id, the same value as
            // the contact packet's Id but on a different packet type.
            var EmailAddress = new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = ContactId,
                    Location = AddressPacketLocation.Work,
                    IsPrimary = true,
                    Value = Input.Email,
                    Parent = PolymorphicIds.From(ContactId, ContactPacketType),
                },
            }.CreateIfValid();

            yield return EmailAddress;
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Only Index is named explicitly, so the loop reads the other elements by position:
            // Item2 is the number, Item3 the location and Item4 the phone kind. Indexes run 1 to 4
            // and become both the id suffix and DisplayOrder.
            var phoneNumbers = new[]
            {
                (Index: 1, Input.Phone_Home, AddressPacketLocation.Home, PhoneAddressPacketKind.Land),
                (Index: 2, Input.Phone_Work, AddressPacketLocation.Work, PhoneAddressPacketKind.Land),
                (Index: 3, Input.Phone_Mobile, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Land),
                (Index: 4, Input.Phone_Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax),
            };

            // One packet is built for each of the four slots, whether or not the legacy field
            // holds a number.
            foreach (var phone in phoneNumbers)
            {
                var phonePacket = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, $"{phone.Index}"),
                        Kind = phone.Item4,
                        DisplayOrder = phone.Index,
                        Location = phone.Item3,
                        PhoneNumber = phone.Item2,
                        Parent = PolymorphicIds.From(ContactId, ContactPacketType),
                    },
                }.CreateIfValid();

                yield return phonePacket;
            }
        }

        if (Include_ContactNote.IsEnabled())
        {
            // The main note and the payment note map to indexes 1 and 2, which keeps their ids
            // distinct per contact.
            var notes = new[]
            {
                (Index: 1, Subject: NotePacketNames.Comment, Text: Input.Note_Main),
                (Index: 2, Subject: NotePacketNames.PaymentComment, Text: Input.Note_Payment),
            };

            foreach (var note in notes)
            {
                var notePacket = new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, $"{note.Index}"),
                        Subject = System.String.IsNullOrEmpty(note.Text) ? NotePacketNames.Comment : note.Subject,
                        Description = TextMember.FromText(note.Text),
                        Parent = PolymorphicIds.From(ContactId, ContactPacketType),
                    },
                }.CreateIfValid();

                yield return notePacket;
            }
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Each row pairs a definition name with a string value. Dates and other non-string
            // legacy values go through ToStringSafe, and contact references go through
            // GetContactId so they hold migrated ids. Gender is turned into a prefixed id with
            // PrefixId, keyed by the Gender definition name. ParentContactId is stored here and is
            // also used as the group link further down.
            var fields = new[]
            {
                (Template: Custom_Contact_Aba, Value: System.ObjectExtensions.ToStringSafe(Input.Custom_Aba)),
                (Template: CustomFieldDefinitionPacketNames.Accountant, Value: Input.Custom_Accountant),
                (Template: Custom_Contact_Branch, Value: Input.Custom_Branch),
                (Template: Custom_Contact_Bsb, Value: Input.Custom_Bsb),
                (Template: Custom_Contact_Business_Kit, Value: Input.Custom_Business_Kit),
                (Template: Custom_Contact_Credit_Ok, Value: Input.Custom_Credit_Ok),
                (Template: Custom_Contact_DX, Value: Input.Custom_DX),
                (Template: Custom_Contact_DirectorsId, Value: Input.Custom_DirectorsId),
                (Template: Custom_Contact_Drawer, Value: Input.Custom_Drawer),
                (Template: Custom_Contact_EmploymentCode, Value: Input.Custom_EmploymentCode),
                (Template: Custom_Contact_Identity_Verified_At,
                    Value: System.ObjectExtensions.ToStringSafe(Input.Custom_Identity_Verified_At)),
                (Template: Custom_Contact_Insurer, Value: Input.Custom_Insurer),
                (Template: Custom_Contact_Insurer_Name, Value: Input.Custom_Insurer_Name),
                (Template: Custom_Contact_Introduced_At,
                    Value: System.ObjectExtensions.ToStringSafe(Input.Custom_Introduced_At)),
                (Template: Custom_Contact_Introduced_By_ContactId,
                    Value: GetContactId(Input.Custom_Introduced_By_ContactId)),
                (Template: Custom_Contact_LawyerCode, Value: Input.Custom_LawyerCode),
                (Template: Custom_Contact_Newsletter, Value: Input.Custom_Newsletter),
                (Template: Custom_Contact_Occ_Code, Value: Input.Custom_Occ_Code),
                (Template: Custom_Contact_Occupation_Sector, Value: Input.Custom_Occupation_Sector),
                (Template: Custom_Contact_Packet_Number, Value: Input.Custom_Packet_Number),
                (Template: Custom_Contact_Packet_Updated_At,
                    Value: System.ObjectExtensions.ToStringSafe(Input.Custom_Packet_Updated_At)),
                (Template: Custom_Contact_ParentContactId,
                    Value: GetContactId(Input.ParentContactId)),
                (Template: Custom_Contact_PoA_Location, Value: Input.Custom_PoA_Location),
                (Template: Custom_Contact_PoA_Updated_At,
                    Value: System.ObjectExtensions.ToStringSafe(Input.Custom_PoA_Updated_At)),
                (Template: Custom_Contact_Relation, Value: Input.Custom_Relation),
                (Template: Custom_Contact_Spouse_DoB,
                    Value: System.ObjectExtensions.ToStringSafe(Input.Custom_Spouse_DoB)),
                (Template: Custom_Contact_Spouse_Interests, Value: Input.Custom_Spouse_Interests),
                (Template: Custom_Contact_Spouse_Occupation, Value: Input.Custom_Spouse_Occupation),
                (Template: Custom_Contact_Spouse_Poa_Date,
                    Value: System.ObjectExtensions.ToStringSafe(Input.Custom_Spouse_Poa_Date)),
                (Template: Custom_Contact_Spouse_TaxNumber, Value: Input.Custom_Spouse_TaxNumber),
                (Template: Custom_Contact_Will_Location, Value: Input.Custom_Will_Location),
                (Template: Custom_Contact_Will_Updated_At,
                    Value: System.ObjectExtensions.ToStringSafe(Input.Custom_Will_Updated_At)),
                (Template: CustomFieldDefinitionPacketNames.Australia_BusinessNumber, Value: Input.Custom_Abn),
                (Template: CustomFieldDefinitionPacketNames.Account, Value: Input.Custom_Account),
                (Template: CustomFieldDefinitionPacketNames.Account_Name, Value: Input.Custom_Account_Name),
                (Template: CustomFieldDefinitionPacketNames.Australia_CompanyNumber, Value: Input.Custom_Acn),
                (Template: CustomFieldDefinitionPacketNames.Bank, Value: Input.Custom_Bank),
                (Template: CustomFieldDefinitionPacketNames.Birth_Date,
                    Value: System.ObjectExtensions.ToStringSafe(Input.Custom_Birth_Date)),
                (Template: CustomFieldDefinitionPacketNames.Birth_Place, Value: Input.Custom_Birth_Place),
                (Template: CustomFieldDefinitionPacketNames.Death_Date,
                    Value: System.ObjectExtensions.ToStringSafe(Input.Custom_Death_Date)),
                (Template: CustomFieldDefinitionPacketNames.Death_Place, Value: Input.Custom_Death_Place),
                (Template: CustomFieldDefinitionPacketNames.Gender,
                    Value: Frame.PrefixId(CustomFieldDefinitionPacketNames.Gender, Input.Custom_Gender)),
                (Template: CustomFieldDefinitionPacketNames.Occupation, Value: Input.Custom_Occupation),
                (Template: CustomFieldDefinitionPacketNames.ReferredBy,
                    Value: GetContactId(Input.Custom_ReferredBy_ContactId)),
                (Template: CustomFieldDefinitionPacketNames.Spouse_Name, Value: Input.Custom_Spouse_Name),
                (Template: CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, Value: Input.Custom_TaxNumber),
            };

            // One value packet is built per row, in the array's order.
            foreach (var field in fields)
            {
                var customFieldValue = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactPacketType, ContactId, field.Template),
                        Value = field.Value,
                        Parent = PolymorphicIds.From(ContactId, ContactPacketType),
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(ContactPacketType, field.Template),
                        },
                    },
                }.CreateIfValid();

                yield return customFieldValue;
            }

            // Extra key/value custom entries on the record. Each key, with the
            // Custom_Contact_Mvfs_Prefix in front, forms a definition id under the contact table;
            // for key K it is AggregateId(ContactPacketType, prefix + K).
            foreach (var mvfValue in Input.Custom_Values)
            {
                // The definition id is computed once and used both as the definition reference and
                // nested inside the value id. This keeps the same key on different contacts
                // pointing at one definition while their value ids still differ by contact id.
                var mvfId = Frame.AggregateId(
                    ContactPacketType, $"{Custom_Contact_Mvfs_Prefix}{mvfValue.Key}");
                var customFieldValue = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactPacketType, ContactId, mvfId),
                        Value = mvfValue.Value,
                        Parent = PolymorphicIds.From(ContactId, ContactPacketType),
                        CustomFieldDefinition =
                        {
                            Id = mvfId,
                        },
                    },
                }.CreateIfValid();

                yield return customFieldValue;
            }
        }

        // Records the contact as a participant in its category.
        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // The packet id is the contact id, so each contact yields at most one participation.
            // The category id is taken from Input.Category as is, without the GetContactId mapping
            // applied to contact references.
            var participationPacket = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = ContactId,
                    ContactCategory =
                    {
                        Id = Input.Category,
                    },
                    Participant =
                    {
                        Type = ContactPacketType,
                        Id = ContactId,
                    },
                },
            }.CreateIfValid();

            yield return participationPacket;
        }

        if (Include_ContactRelatedContact.IsEnabled())
        {
            // Two relations per contact. Employer_ContactId links the contact as Employee of an
            // Employer, and ParentContactId links it as GroupMember of a Group. Kind describes the
            // other contact and Reciprocal describes this one.
            var relatedContacts = new[]
            {
                (Kind: ContactRelatedEntityPacketKind.Employer,
                    Reciprocal: ContactRelatedEntityPacketKind.Employee,
                    OtherContactId: Input.Employer_ContactId),
                (Kind: ContactRelatedEntityPacketKind.Group,
                    Reciprocal: ContactRelatedEntityPacketKind.GroupMember,
                    OtherContactId: Input.ParentContactId),
            };

            // Each relation produces one packet even when the referenced legacy id is empty;
            // whether such a packet is kept depends on CreateIfValid.
            foreach (var relation in relatedContacts)
            {
                var relatedPacket = new Frame<ContactRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(relation.Reciprocal, ContactId),
                        Parent =
                        {
                            Type = ContactPacketType,
                            Id = GetContactId(relation.OtherContactId),
                            Kind = relation.Kind,
                        },
                        Child =
                        {
                            Type = ContactPacketType,
                            Id = ContactId,
                            Kind = relation.Reciprocal,
                        },
                    },
                }.CreateIfValid();

                yield return relatedPacket;
            }
        }
    }

    /// <summary>
    /// The cache is returned directly as the asynchronous item source; each contact it yields is
    /// passed to ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) => Cache;
}
