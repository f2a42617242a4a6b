/*
 * Turns each Dynamics contact record read from the injected ContactQuery into a stream of
 * migration packets: the contact itself, plus email, phone, postal, web, note, employer-relation
 * and custom-field packets. ConvertItemAsync handles one record and yields packets in a fixed
 * order, one block per Include_ flag, and skips any block whose flag is not enabled. Every child
 * packet gets an id built from the contact id and a per-slot subject label, and points back to the
 * contact through a parent reference typed with the ContactPacket table name. GetItemsAsync
 * supplies the ContactJson records.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Dynamics.Caching;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dynamics.Agents;

internal class ContactAgent : Agent<ContactJson, Include_Any>
{
    /// <summary>
    /// Each Include_ property gates exactly one block in ConvertItemAsync. Because they are
    /// required, an initializer must set all of them, and their getters are protected, so outside
    /// code can only set them.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    /// <summary>
    /// This second group gates the note, the employer relation and the custom-field values, which
    /// are packets of their own kinds with the contact as parent or child.
    /// </summary>
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    /// <summary>
    /// The injected query also serves as the item source: GetItemsAsync returns it as the
    /// IAsyncEnumerable of ContactJson records.
    /// </summary>
    public required ContactQuery Cache { protected get; init; }

    /// <summary>
    /// Yields packets for one contact in this order: contact, emails, phones, postal addresses, web
    /// addresses, note, employer relation, custom fields. Each block runs only when its flag is
    /// enabled. Every child packet is yielded even when the contact packet itself is switched off,
    /// so its parent reference can name a contact that this run never emitted.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
    {
        // A null record id becomes an empty string, and every derived child id and parent
        // reference below is then built from that empty value.
        var id = Input.Id ?? "";
        // The same table name serves as the Type of every parent and child reference, and as the
        // prefix of each custom-field definition id.
        var tableName = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // Kind is always Person here. Source keeps the serialized raw record and its view URL
            // next to the mapped name fields.
            var aggregate = new Frame<ContactPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = ContactPacketKind.Person,

                    FullName = Input.FullName.Coalesce(),
                    Prefix = Input.Salutation.Coalesce(),
                    FirstName = Input.FirstName.Coalesce(),
                    MiddleName = Input.MiddleName.Coalesce(),
                    LastName = Input.LastName.Coalesce(),
                    Suffix = Input.Suffix.Coalesce(),
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            };

            // Only the contact packet gets metadata from the record through WithMeta. It is built
            // with Create, while every child packet below uses CreateIfValid.
            var actual = aggregate.WithMeta(Input).Create();

            yield return actual;
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // Three fixed email slots give three candidate packets with display orders 1 to 3. The
            // subject label of each slot is also what makes its packet id distinct within the
            // contact.
            foreach (var (subject, value, location, order) in new[]
            {
                ("home", Input.EmailAddress1, AddressPacketLocation.Work, 1),
                ("work", Input.EmailAddress2, AddressPacketLocation.Work, 2),
                ("other", Input.EmailAddress3, AddressPacketLocation.Work, 3),
            })
            {
                var aggregate = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, subject),
                        DisplayOrder = order,

                        Subject = subject,
                        Location = location,

                        Value = value.Coalesce(),
                        Parent = PolymorphicIds.From(id, tableName),
                    },
                };

                // Whatever CreateIfValid returns is yielded without any further check in this
                // method.
                var actual = aggregate.CreateIfValid();

                yield return actual;
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // The tens digit of the display order groups numbers by address slot: Address1 uses 10
            // to 13, Address2 uses 20 to 23, Address3 uses 30 to 33. For example,
            // Address2_Telephone3 becomes subject other_phone3 with order 23. The contact-level
            // mobile, pager and business fax all use order 0.
            foreach (var (subject, value, location, kind, order) in new[]
            {
                ("mobile", Input.MobilePhone, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Voice, 0),
                ("pager", Input.Pager, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Pager, 0),

                ("business_fax", Input.Fax, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 0),
                ("mailing_fax", Input.Address1_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 10),
                ("other_fax", Input.Address2_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 20),
                ("shipping_fax", Input.Address3_Fax, AddressPacketLocation.Other, PhoneAddressPacketKind.Fax, 30),

                ("business_phone1", Input.Address1_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 11),
                ("business_phone2", Input.Address1_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 12),
                ("business_phone3", Input.Address1_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 13),
                ("other_phone1", Input.Address2_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 21),
                ("other_phone2", Input.Address2_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 22),
                ("other_phone3", Input.Address2_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 23),
                ("shipping_phone1", Input.Address3_Telephone1, AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 31),
                ("shipping_phone2", Input.Address3_Telephone2, AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 32),
                ("shipping_phone3", Input.Address3_Telephone3, AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 33),
            })
            {
                // Kind separates voice, pager and fax numbers. Location only separates the mobile,
                // work and other groups, and does not tell which address slot a number came from.
                var aggregate = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, subject),
                        Kind = kind,
                        DisplayOrder = order,

                        Subject = subject,
                        Location = location,

                        PhoneNumber = value.Coalesce(),
                        Parent = PolymorphicIds.From(id, tableName),
                    },
                };

                var actual = aggregate.CreateIfValid();

                yield return actual;
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Each tuple carries a slot's three street lines separately from its nested city,
            // region, county, postal-code and country tuple, and the deconstruction unpacks both
            // levels in one step.
            foreach (var (subject, location, order, pid, l1, l2, l3, (city, region, county, postalCode, country)) in new[]
            {
                ("location1", AddressPacketLocation.Work, 1, Input.Address1_AddressId, Input.Address1_Line1, Input.Address1_Line2, Input.Address1_Line3, (Input.Address1_City, Input.Address1_StateOrProvince, Input.Address1_County, Input.Address1_PostalCode, Input.Address1_Country)),
                ("location2", AddressPacketLocation.Work, 2, Input.Address2_AddressId, Input.Address2_Line1, Input.Address2_Line2, Input.Address2_Line3, (Input.Address2_City, Input.Address2_StateOrProvince, Input.Address2_County, Input.Address2_PostalCode, Input.Address2_Country)),
                ("location3", AddressPacketLocation.Work, 3, Input.Address3_AddressId, Input.Address3_Line1, Input.Address3_Line2, Input.Address3_Line3, (Input.Address3_City, Input.Address3_StateOrProvince, Input.Address3_County, Input.Address3_PostalCode, Input.Address3_Country)),
            })
            {
                // The three street lines are not set as fields. WithStreets receives them as a
                // collection after the object initializer has run.
                var aggregate = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, subject),
                        DisplayOrder = order,

                        Subject = subject,
                        Location = location,

                        City = city.Coalesce(),
                        Region = region.Coalesce(),
                        PostalCode = postalCode.Coalesce(),
                        County = county.Coalesce(),
                        Country = country.Coalesce(),
                        Parent = PolymorphicIds.From(id, tableName),
                    },
                }.WithStreets([l1, l2, l3]);

                var actual = aggregate.CreateIfValid();

                yield return actual;
            }
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            // Both web slots use display order 1. They differ in subject, and so in id, and in
            // location.
            foreach (var (subject, value, location, order) in new[]
            {
                ("website", Input.WebSiteUrl, AddressPacketLocation.Work, 1),
                ("ftp", Input.FtpSiteUrl, AddressPacketLocation.Other, 1),
            })
            {
                var aggregate = new Frame<WebAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, subject),
                        DisplayOrder = order,

                        Subject = subject,
                        Location = location,

                        Value = value.Coalesce(),
                        Parent = PolymorphicIds.From(id, tableName),
                    },
                };

                var actual = aggregate.CreateIfValid();

                yield return actual;
            }
        }

        if (Include_ContactNote.IsEnabled())
        {
            // A single slot maps the record's Description to one note packet with subject home.
            // TextMember.FromText wraps the plain text for the packet.
            foreach (var (subject, value) in new[]
            {
                ("home", Input.Description),
            })
            {
                var aggregate = new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, subject),

                        Description = TextMember.FromText(value),
                        Parent = PolymorphicIds.From(id, tableName),
                    },
                };

                var actual = aggregate.CreateIfValid();

                yield return actual;
            }
        }

        if (Include_ContactRelatedContact.IsEnabled())
        {
            // One relation links the parent customer, as the Employer with an empty role, to this
            // contact, as the Employee whose role is the job title. The label employer is used
            // only to build the relation's id.
            foreach (var (parentFileId, parentResourceId, parentResourceKind, parentResourceKindId, childFileId, childResourceKind, childResourceKindId) in new[]
            {
                ("employer", Input.ParentCustomer_Id, ContactRelatedEntityPacketKind.Employer, "", id, ContactRelatedEntityPacketKind.Employee, Input.JobTitle),
            })
            {
                // Parent and Child are both typed with the ContactPacket table name, whatever kind
                // of record ParentCustomer_Id refers to.
                var aggregate = new Frame<ContactRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, parentFileId),

                        Parent =
                        {
                            Type = tableName,
                            Id = parentResourceId.Coalesce(),
                            Kind = parentResourceKind.Coalesce(),
                            Role = parentResourceKindId.Coalesce(),
                        },
                        Child =
                        {
                            Type = tableName,
                            Id = childFileId.Coalesce(),
                            Kind = childResourceKind.Coalesce(),
                            Role = childResourceKindId.Coalesce(),
                        },
                    },
                };

                var actual = aggregate.CreateIfValid();

                yield return actual;
            }
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Thirteen definition names map to values. Most are wrapped with
            // CustomFieldValuePacket.StringValue, but gender and marital status go through
            // GetGenderId and GetMaritalStatusId instead.
            foreach (var (cfd, value) in new[]
            {
                (CustomFieldDefinitionPacketNames.Marriage_Date, CustomFieldValuePacket.StringValue(Input.Anniversary)),
                (CustomFieldDefinitionPacketNames.Assistant_Name, CustomFieldValuePacket.StringValue(Input.AssistantName)),
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.BirthDate)),
                (CustomFieldDefinitionPacketNames.Children_Names, CustomFieldValuePacket.StringValue(Input.ChildrensNames)),
                (CustomFieldDefinitionPacketNames.Employee_IdentificationNumber, CustomFieldValuePacket.StringValue(Input.EmployeeId)),
                (CustomFieldDefinitionPacketNames.Gender, GetGenderId(Input.Gender_Id)),
                (CustomFieldDefinitionPacketNames.Job_Title, CustomFieldValuePacket.StringValue(Input.JobTitle)),
                (CustomFieldDefinitionPacketNames.Manager_Name, CustomFieldValuePacket.StringValue(Input.ManagerName)),
                (CustomFieldDefinitionPacketNames.Marriage_Status, GetMaritalStatusId(Input.MaritalStatus_Id)),
                (CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldValuePacket.StringValue(Input.NickName)),
                (CustomFieldDefinitionPacketNames.Children_Total, CustomFieldValuePacket.StringValue(Input.NumberOfChildren)),
                (CustomFieldDefinitionPacketNames.Spouse_Name, CustomFieldValuePacket.StringValue(Input.SpousesName)),
                (CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, CustomFieldValuePacket.StringValue(Input.GovernmentId)),
            })
            {
                // The value id combines the contact id with the field name, which makes it unique
                // per contact. The definition id combines the table name with the field name, so
                // every contact's value for one field points at the same definition.
                var aggregate = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, cfd),
                        Value = value,
                        Parent = PolymorphicIds.From(id, tableName),
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(tableName, cfd),
                        },
                    },
                };

                var actual = aggregate.CreateIfValid();

                yield return actual;
            }
        }
    }

    /// <summary>
    /// The token is not used here. The records come from the injected query as it is.
    /// </summary>
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
