/*
 * Turns one legacy contact record into a stream of migration packets: the contact itself, then
 * email, phone, postal and web addresses, a note, custom field values and a category membership.
 * Each section is emitted only when its include switch reports enabled. Every child packet is tied
 * back to the contact through a parent reference built from the contact's id and the contact
 * packet table name. Child ids are derived from that same contact id, mostly combined with a
 * per-item label through Frame.AggregateId, so the same contact maps to the same ids on each run.
 */
namespace UniversalMigrator.Extract.Winvantage.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Winvantage.Legacy;
using UniversalMigrator.Storage;

internal class ContactAgent : Agent<Contact, Include_Any>
{
    /// <summary>
    /// Each switch is required at construction and readable only by this class and subclasses. Each
    /// one gates exactly one section of ConvertItemAsync, so sections can be turned off
    /// independently.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    /// <summary>
    /// An async iterator that awaits nothing. Packets are produced lazily, one per consumer pull,
    /// in the fixed order of the blocks below. Each block is wrapped in braces so that locals such
    /// as elements can be declared again in later blocks.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        // The raw legacy id is the contact packet id and the shared key that all child ids and
        // parent links below are derived from.
        string packetId = $"{Input.Id}";
        string packetType = MigrationDbContextTables.ContactPacket;
        
        // Contact
        {
            if (Include_Contact.IsEnabled())
            {
                string? fullName = I18n.UnknownName();
                string? firstName = Input.FirstName;
                string? lastName = Input.LastName;
                ContactPacketKind kind = ContactPacketKind.Person;
                // The kind defaults to Person and switches to Company only when both first and
                // last names are blank. Only in that case is fullName recomputed from the legacy
                // full-name fields.
                if (firstName.IsBlank() && lastName.IsBlank())
                {
                    kind = ContactPacketKind.Company;
                    // The first non-blank value of FullName_1 and FullName_2 is taken. If both are
                    // blank, FirstOrDefault yields null and the ?? below substitutes the
                    // unknown-name text.
                    fullName = new[] { Input.FullName_1, Input.FullName_2 }.WhereIsNotBlank().FirstOrDefault();
                }
                
                yield return new ContactPacket().With(x =>
                {
                    x.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive;
                    x.Id = packetId;
                    x.Kind = kind;
                    x.ReferenceCode = Input.ReferenceCode;
                    x.FullName = fullName ?? I18n.UnknownName();
                    x.Prefix = Input.Prefix;
                    x.FirstName = firstName;
                    x.MiddleName = Input.MiddleInit;
                    x.LastName = lastName;
                    x.Suffix = Input.Suffix;
                    x.Title = Input.Title;
                }).Create();
            }
        }

        // Contact Email Addresses
        {
            if (Include_ContactEmailAddress.IsEnabled())
            {
                // A contact has a single email field, so the contact id is reused directly as this
                // packet's id, with no label suffix.
                yield return new EmailAddressPacket().With(x =>
                {
                    x.Id = packetId;
                    x.Location = AddressPacketLocation.Default;
                    x.Value = Input.Email;
                    x.Parent = PolymorphicIds.From(packetId, packetType);
                }).CreateIfValid();
            }
        }

        // Contact Phone Numbers
        {
            if (Include_ContactPhoneNumber.IsEnabled())
            {
                // There are nine phone slots, each described by an id label, a location, a kind, a
                // display order and a number. Fax, mobile and home all use display order 1. The
                // six generic phones use orders 1 through 6, matching their ":n" label suffix.
                var elements = new[]
                {
                    (I18n.FAX(), AddressPacketLocation.Business, PhoneAddressPacketKind.Fax, 1, Input.Phone_Fax),
                    (I18n.Mobile(), AddressPacketLocation.Mobile, PhoneAddressPacketKind.Voice, 1, Input.Phone_Cell),
                    (I18n.Home(), AddressPacketLocation.Personal, PhoneAddressPacketKind.Voice, 1, Input.Phone_Home),
                    (I18n.Phone() + ":1", AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 1, Input.Phone_1),
                    (I18n.Phone() + ":2", AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 2, Input.Phone_2),
                    (I18n.Phone() + ":3", AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 3, Input.Phone_3),
                    (I18n.Phone() + ":4", AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 4, Input.Phone_4),
                    (I18n.Phone() + ":5", AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 5, Input.Phone_5),
                    (I18n.Phone() + ":6", AddressPacketLocation.Other, PhoneAddressPacketKind.Voice, 6, Input.Phone_6),
                };
                
                foreach (var element in elements)
                {
                    (string uniquePart, AddressPacketLocation location, PhoneAddressPacketKind kind, int displayOrder, string? number) = element;
                    yield return new PhoneAddressPacket().With(x =>
                    {
                        // The id is the contact id combined with the slot label. For example, the
                        // third generic phone uses the Phone label plus ":3", so each slot of a
                        // contact gets its own stable id.
                        x.Id = Frame.AggregateId(packetId, uniquePart);
                        x.Kind = kind;
                        x.DisplayOrder = displayOrder;
                        x.Location = location;
                        x.PhoneNumber = number;
                        x.Parent = PolymorphicIds.From(packetId, packetType);
                    }).CreateIfValid();
                }
            }
        }

        // Contact Postal Addresses
        {
            if (Include_ContactPostalAddress.IsEnabled())
            {
                // These are the two structured addresses. Their labels, together with the four in
                // elements2, are all distinct, so the six postal packet ids of one contact cannot
                // collide.
                var elements = new[]
                {
                    (I18n.FAX(), Input.Address_1),
                    (I18n.Personal(), Input.Address_2),
                };
                
                foreach (var element in elements)
                {
                    (string uniquePart, PostalAddress address) = element;
                    yield return new PostalAddressPacket().With(x =>
                    {
                        // City, state and zip map onto city, region and postal code. The four
                        // street lines are passed separately to WithStreets after the property
                        // assignments.
                        x.Id = Frame.AggregateId(packetId, uniquePart);
                        x.Location = AddressPacketLocation.Default;
                        x.City = address.City;
                        x.Region = address.State;
                        x.PostalCode = address.Zip;
                        x.Parent = PolymorphicIds.From(packetId, packetType);
                    })
                    .WithStreets(new[] { address.Street_1, address.Street_2, address.Street_3, address.Street_4 })
                    .CreateIfValid();
                }
                
                // These four legacy address fields are single free-text blocks with no city,
                // region or postal-code parts. Each block is therefore passed below as the only
                // street line of its packet.
                var elements2 = new[]
                {
                    (I18n.Mobile(), Input.AddressBlock_Bill),
                    (I18n.Home(), Input.AddressBlock_Mail),
                    (I18n.Phone() + ":1", Input.AddressBlock_H_Bill),
                    (I18n.Phone() + ":2", Input.AddressBlock_H_Mail),
                };
                
                foreach (var element in elements2)
                {
                    (string uniquePart, string? block) = element;
                    yield return new PostalAddressPacket().With(x =>
                    {
                        x.Id = Frame.AggregateId(packetId, uniquePart);
                        x.Location = AddressPacketLocation.Default;
                        x.Parent = PolymorphicIds.From(packetId, packetType);
                    })
                    .WithStreets(new[] { block })
                    .CreateIfValid();
                }
            }
        }
        
        // Contact Web Addresses
        {
            if (Include_ContactWebAddress.IsEnabled())
            {
                // As with email, there is only one URL field, so the contact id doubles as the web
                // address packet id.
                yield return new WebAddressPacket().With(x =>
                {
                    x.Id = packetId;
                    x.Value = Input.URL;
                    x.Parent = PolymorphicIds.From(packetId, packetType);
                }).CreateIfValid();
            }
        }
        
        // Contact Notes
        {
            if (Include_ContactNote.IsEnabled())
            {
                yield return new NotePacket().With(x =>
                {
                    // The note id combines the contact id with the contact packet table name
                    // rather than with an item label, because each contact has at most one note.
                    x.Id = Frame.AggregateId(packetId, packetType);
                    x.Description = TextMember.FromText(Input.Note);
                    x.Parent = PolymorphicIds.From(packetId, packetType);
                }).CreateIfValid();
            }
        }
        
        // Contact Custom Field Values
        {
            if (Include_ContactCustomFieldValue.IsEnabled())
            {
                // There are fourteen custom fields. The two date-of-birth values are first
                // converted to strings through CustomFieldValuePacket.StringValue, so every tuple
                // carries a string value.
                var elements = new[]
                {
                    (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.DOB)),
                    (CustomFieldDefinitionPacketNames.DriversLicense_Number, Input.DriversLicense),
                    (CustomFieldDefinitionPacketNames.Employer_Name, Input.Company),
                    (CustomFieldDefinitionPacketNames.Gender, Input.Gender),
                    (CustomFieldDefinitionPacketNames.Marriage_Status, Input.MaritalStatus),
                    (CustomFieldDefinitionPacketNames.Name_Nickname, Input.NickName),
                    (CustomFieldDefinitionPacketNames.Nationality, Input.Country),
                    (CustomFieldDefinitionPacketNames.Referral_Source, Input.ReferalSource),
                    (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.SSN),
                    (CustomFieldDefinitionPacketNames.Spouse_Name, Input.SpouseName),
                    (CustomField_SpouseDateOfBirth, CustomFieldValuePacket.StringValue(Input.SpouseDOB)),
                    (CustomField_SpouseSSN, Input.SpouseSSN),
                    (CustomField_LegalName, Input.LegalName),
                    (CustomField_JobContact, Input.JobContact),
                };

                foreach (var element in elements)
                {
                    (string uniquePart, string? value) = element;
                    yield return new CustomFieldValuePacket().With(x =>
                    {
                        // The value id is scoped per contact, while the definition id combines the
                        // contact packet type with the field name. That makes it the same for
                        // every contact, so all contacts' values for one field point at one shared
                        // definition.
                        x.Id = Frame.AggregateId(packetId, uniquePart);
                        x.Value = value;
                        x.Parent = PolymorphicIds.From(packetId, packetType);
                        x.CustomFieldDefinition.Id = Frame.AggregateId(packetType, uniquePart);
                    })
                    .CreateIfValid();
                }
            }
        }
        
        // Contact Category Participating Contacts
        {
            if (Include_ContactCategoryParticipatingContact.IsEnabled())
            {
                // The contact's id is reused for the membership packet. It links the contact's
                // single legacy Category value to a contact category, with the participant side
                // pointing back at this contact through its table name and id.
                yield return new ContactCategoryParticipatingEntityPacket().With(x =>
                {
                    x.Id = packetId;
                    x.ContactCategory.Id = Input.Category;
                    x.Participant.Type = MigrationDbContextTables.ContactPacket;
                    x.Participant.Id = packetId;
                }).CreateIfValid();
            }
        }
    }
}
