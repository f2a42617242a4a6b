/*
 * Turns one legacy contact record into a stream of migration packets: the contact, its postal
 * address, phone numbers, email and web addresses, note, matter and category links, and custom
 * field values. ConvertItemAsync derives one contact id from the record id and uses it as the Id
 * or Parent of every packet it yields, which is how each child links back to its contact. Each
 * packet group is yielded only when the matching required Include property is enabled in
 * FlagOptions. The name and kind are worked out before any packet is built, because the custom
 * field block later reuses the employer name chosen there.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

internal class ContactAgent_Contacts
    : Agent<Contact_Contacts, Include_Any>
{
    /// <summary>
    /// One injected flag per packet group; each one is checked with FlagOptions.IsEnabled before
    /// its group is yielded, and because they are required init properties, every one must be set
    /// when the agent is constructed.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Contact_Contacts Input,
        QueryExtractorInputContext InputContext)
    {
        // Every child packet either reuses this id directly or combines it with a per-kind key
        // through Frame.AggregateId. That keeps ids for the same contact distinct by kind, such as
        // car phone and fax, and stable across runs.
        var id_Contact = Id_Contact_Contacts(Input.Id);

        var kind = ContactPacketKind.Person;
        // Combines the personal name parts, leaving out blank ones. For example, "Ann", a blank
        // middle name and "Lee" give "Ann Lee".
        var fullName = new[]
        {
            Input.FirstName,
            Input.MiddleName,
            Input.LastName
        }.WhereIsNotBlank().JoinSpace();
        var employerName = Input.Work_Company;

        // With no personal name parts, the record is treated as an organization. The company
        // becomes the full name, and the employer custom field gets Id_Unknown instead of the
        // company, so the organization is not listed as its own employer.
        if (fullName.IsBlank())
        {
            kind = ContactPacketKind.Organization;
            fullName = Input.Work_Company;
            employerName = Id_Unknown;
        }

        // This is the only packet built with Create rather than CreateIfValid. The separate name
        // parts are kept as given, next to the combined FullName.
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            yield return new Frame<ContactPacket>()
            {
                Original =
                {
                    Id = id_Contact,
                    Kind = kind,
                    FullName = fullName,

                    Prefix = Input.Prefix,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    Suffix = Input.Suffix,
                },
            }.Create();
        }
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // The free-text address block is split into lines with RemoveEmptyEntries. Lines are
            // then read by position.
            string[]? lines = [.. Input.Address_Lines.SplitLine(StringSplitOptions.RemoveEmptyEntries)];
            // Skip(n) starts at the n-th line, so up to four street lines are taken in order. For
            // "1 Main St" followed by "Suite 4", streets 1 and 2 get values and streets 3 and 4
            // come from empty sequences. Any line after the fourth is not passed to WithStreets.
            string? address_Street_1 = lines.Skip(0).Coalesce();
            string? address_Street_2 = lines.Skip(1).Coalesce();
            string? address_Street_3 = lines.Skip(2).Coalesce();
            string? address_Street_4 = lines.Skip(3).Coalesce();

            // The address takes the contact's own id rather than an aggregate id, so each contact
            // has at most one postal address.
            yield return new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = id_Contact,

                    City = Input.Address_City,
                    Region = Input.Address_Region,
                    PostalCode = Input.Address_PostalCode,

                    Parent = PolymorphicIds.From(id_Contact, MigrationDbContextTables.ContactPacket),
                },
            }.WithStreets([address_Street_1, address_Street_2, address_Street_3, address_Street_4]).CreateIfValid();
        }
        // Fixed slots, one per phone column. Slots with no extension column get Id_Unknown as
        // their extension. Every slot has DisplayOrder 1 except toll free, which has 2. The last
        // tuple item is the aggregate key that makes each slot's id distinct.
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            (string Value, string Extension, AddressPacketLocation Location, PhoneAddressPacketKind Kind, int DisplayOrder, string KindAggregateId)[] phoneNumbers =
            [
                new (Input.Phone_Car, Id_Unknown, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Voice, 1, Id_Phone_Car),
                new (Input.Phone_Fax, Id_Unknown, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax, 1, Id_Phone_Fax),
                new (Input.Phone_Home, Id_Unknown, AddressPacketLocation.Home, PhoneAddressPacketKind.Voice, 1, Id_Phone_Home),
                new (Input.Phone_Work, Input.Phone_Work_Extension, AddressPacketLocation.Work, PhoneAddressPacketKind.Voice, 1, Id_Phone_Work),
                new (Input.Phone_Pager, Id_Unknown, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Pager, 1, Id_Phone_Pager),
                new (Input.Phone_TollFree, Input.Phone_TollFree_Extension, AddressPacketLocation.Work, PhoneAddressPacketKind.Voice, 2, Id_Phone_TollFree),
            ];

            // All six slots are passed to CreateIfValid whatever their value, so whether an empty
            // phone column produces a packet is decided there.
            foreach (var phoneNumber in phoneNumbers)
            {
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id_Contact, phoneNumber.KindAggregateId),

                        Kind = phoneNumber.Kind,

                        DisplayOrder = phoneNumber.DisplayOrder,

                        Location = phoneNumber.Location,

                        PhoneNumber = phoneNumber.Value,
                        Extension = phoneNumber.Extension,

                        Parent = PolymorphicIds.From(id_Contact, MigrationDbContextTables.ContactPacket)
                    },
                }.CreateIfValid();
            }
        }
        // Two slots: the primary email is Work, order 1 and marked primary; the other is Other,
        // order 2 and not primary.
        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            (string Value, AddressPacketLocation Location, int DisplayOrder, string Kind, bool IsPrimary)[] emails =
            [
                new (Input.Email_Primary, AddressPacketLocation.Work, 1, Id_Email_Primary, true),
                new (Input.Email_Other, AddressPacketLocation.Other, 2, Id_Email_Other, false)
            ];

            foreach (var email in emails)
            {
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id_Contact, email.Kind),

                        DisplayOrder = email.DisplayOrder,

                        Location = email.Location,
                        IsPrimary = email.IsPrimary,

                        Value = email.Value,

                        Parent = PolymorphicIds.From(id_Contact, MigrationDbContextTables.ContactPacket)
                    },
                }.CreateIfValid();
            }
        }
        // Only one web column is mapped. It is Work, order 1 and marked primary.
        if (FlagOptions.IsEnabled(Include_ContactWebAddress))
        {
            (string Value, AddressPacketLocation Location, int DisplayOrder, string Kind, bool IsPrimary)[] webSites =
            [
                new (Input.Website_Primary, AddressPacketLocation.Work, 1, Id_Email_Primary, true),
            ];

            foreach (var webSite in webSites)
            {
                yield return new Frame<WebAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id_Contact, webSite.Kind),

                        DisplayOrder = webSite.DisplayOrder,

                        Location = webSite.Location,
                        IsPrimary = webSite.IsPrimary,

                        Value = webSite.Value,

                        Parent = PolymorphicIds.From(id_Contact, MigrationDbContextTables.ContactPacket)
                    },
                }.CreateIfValid();
            }
        }
        // The notes column is wrapped with TextMember.FromText, under a single aggregate key.
        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            (string Value, string Kind)[] notes =
            [
                new (Input.Notes, Id_Note_Notes),
            ];

            foreach (var note in notes)
            {
                yield return new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id_Contact, note.Kind),

                        Description = TextMember.FromText(note.Value),

                        Parent = PolymorphicIds.From(id_Contact, MigrationDbContextTables.ContactPacket)
                    },
                }.CreateIfValid();
            }
        }
        // The link uses the contact id as its own id, so each contact has at most one matter link.
        // Input.MatterId picks the matter, and Input.Type is stored as the participant's role.
        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
        {
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id_Contact,
                    Matter =
                    {
                        Id = Id_Matter_CaseTable(Input.MatterId),
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = id_Contact,
                        Role = Input.Type,
                    },
                }
            }.CreateIfValid();
        }
        // Input.Type is reused here to pick the contact category, so a single column drives both
        // the matter role and the category membership.
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            yield return new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id_Contact,
                    ContactCategory =
                    {
                        Id = Id_ContactCategory_Contacts(Input.Type),
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = id_Contact
                    },
                }
            }.CreateIfValid();
        }
        // employerName is the value settled earlier: the company for a person, or Id_Unknown for
        // an organization. The first three values go through CustomFieldValuePacket.StringValue,
        // while the SSN column is passed as it is.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
        {
            (string CustomFieldId, string? Value)[] customFieldValues =
            [
                new (CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldValuePacket.StringValue(employerName)),
                new (CustomFieldDefinitionPacketNames.Job_Title, CustomFieldValuePacket.StringValue(Input.Work_Title)),
                new (CustomFieldDefinitionPacketNames.Death_Date, CustomFieldValuePacket.StringValue(Input.Custom_DOD)),
                new (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.Custom_SSN),
            ];
            foreach (var customFieldValue in customFieldValues)
            {
                // The custom field definition id is used both as the aggregate key and as the
                // definition reference, so each contact has at most one value per field.
                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id_Contact, customFieldValue.CustomFieldId),

                        Value = customFieldValue.Value,

                        Parent = PolymorphicIds.From(id_Contact, MigrationDbContextTables.ContactPacket),

                        CustomFieldDefinition =
                        {
                            Id = customFieldValue.CustomFieldId,
                        },
                    }
                }.CreateIfValid();
            }
        }
    }
}
