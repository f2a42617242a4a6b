/*
 * Turns each contact record from a cached source into a stream of migration packets. The packets
 * cover the contact itself, its category membership, phone and fax numbers, postal addresses,
 * email addresses, website, note and four custom field values. GetItemsAsync returns the cache as
 * the item source, and ConvertItemAsync yields the packets for one record in a fixed order. Each
 * block runs only when its include switch is enabled, and the phone switch gates both phones and
 * faxes. Every child packet points back to the contact through the contact id and the contact
 * packet table name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents;

internal class ContactAgent : Agent<ContactDetailJson, Include_Any>
{
    /// <summary>
    /// Each required include switch below gates one block of ConvertItemAsync, so a disabled switch
    /// drops that packet kind for every record.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    /// <summary>
    /// This one switch gates both the phone loop and the fax loop.
    /// </summary>
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    /// <summary>
    /// GetItemsAsync returns this cache directly, so records arrive in whatever order the cache
    /// enumerates them.
    /// </summary>
    public required ContactApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactDetailJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // The contact id is the packet id for the contact, category, web and note packets, and the
        // prefix of every aggregate child id.
        var contactId = GetContactId(Input.Id);
        // The table name serves as the parent type of every child packet and as the participant
        // type of the category packet.
        var contactPacketTypeName = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            // Null parts become empty strings, so the name fields of the packet never hold null.
            var prefix = Input.Salutation ?? string.Empty;
            var firstName = Input.First_Name ?? string.Empty;
            var middleName = Input.Middle_Name ?? string.Empty;
            var lastName = Input.Last_Name ?? string.Empty;
            var suffix = Input.Suffix ?? string.Empty;
            // Only non-blank first, middle and last names are joined with single spaces, and
            // salutation and suffix are left out. For example, "Ann", null and "Lee" give "Ann
            // Lee".
            var fullName = new[] { Input.First_Name, Input.Middle_Name, Input.Last_Name }
                .WhereIsNotBlank().JoinSpace();

            var contactPacketKind = ContactPacketKind.Person;

            // A record with neither a middle nor a last name filled in is treated as an organization
            // whose name sits in First_Name. The person name parts are cleared so the organization
            // packet carries only FullName.
            if (middleName.IsBlank() && lastName.IsBlank())
            {
                // For example, First_Name "Acme Legal" with blank middle and last names yields an
                // Organization whose FullName is "Acme Legal". A record with every name blank also
                // lands here, with an empty FullName.
                fullName = firstName;
                contactPacketKind = ContactPacketKind.Organization;
                firstName = string.Empty;
                middleName = string.Empty;
                lastName = string.Empty;
                prefix = string.Empty;
                suffix = string.Empty;
            }

            var contactPacketStatus = PacketStatus.Active;

            // Only a value of exactly 1 marks the contact Removed; any other value keeps it
            // Active.
            if (Input.Deleted == 1)
            {
                contactPacketStatus = PacketStatus.Removed;
            }

            // Each audit stamp pairs a converted date with a user reference. Source keeps the
            // serialized raw record and its view URL.
            var output = new Frame<ContactPacket>
            {
                Original =
                {
                    Status = contactPacketStatus,
                    Id = contactId,
                    Kind = contactPacketKind,
                    FullName = fullName,
                    Prefix = prefix,
                    FirstName = firstName,
                    MiddleName = middleName,
                    LastName = lastName,
                    Suffix = suffix,
                    Created = { At = GetDate(Input.Created_Date), By = GetUserId(Input.Created_By).FromUser() },
                    Updated = { At = GetDate(Input.Updated_Date), By = GetUserId(Input.Updated_By).FromUser() },
                    Deleted = { At = GetDate(Input.Deleted_Date), By = GetUserId(Input.Deleted_By).FromUser() },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.Create();

            yield return output;
        }

        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // The packet id equals the contact id, so each contact gets at most one category link.
            // A null Type becomes an empty category id, and CreateIfValid is used here instead of
            // Create.
            var output = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = contactId,
                    ContactCategory =
                    {
                        Id = Input.Type ?? string.Empty
                    },
                    Participant =
                    {
                        Type = contactPacketTypeName,
                        Id = contactId,
                    }
                }
            }.CreateIfValid();

            yield return output;
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // EmptyIfNull lets a record with no phone list yield nothing. The index from
            // WithIndexes becomes DisplayOrder, which keeps the source order.
            foreach (var (index, phone) in Input.Phone.EmptyIfNull().WithIndexes())
            {
                // The id joins the contact id with the phone's own id, with a null phone id turned
                // into an empty string, so phone ids are scoped to their contact.
                var phoneAddressPacketId = Frame.AggregateId(contactId, phone.Id ?? string.Empty);

                var output = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = phoneAddressPacketId,
                        Kind = PhoneAddressPacketKind.Major,
                        DisplayOrder = index,
                        Subject = phone.Department ?? string.Empty,
                        Location = AddressPacketLocations.Parse(phone.Phone_Type),
                        IsPrimary = phone.Is_Primary == 1,
                        CountryCode = phone.Country_Code ?? string.Empty,
                        PhoneNumber = phone.Value ?? string.Empty,
                        Extension = phone.Ext ?? string.Empty,
                        Parent = PolymorphicIds.From(contactId, contactPacketTypeName),
                    },
                    Source =
                    {
                        Content = Serialize(phone),
                        View_Url = GetViewUrl(phone),
                    }
                }.Create();

                yield return output;
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            foreach (var (index, faxNumber) in Input.Fax_Number.EmptyIfNull().WithIndexes())
            {
                // Fax ids use the same contact-plus-item-id scheme as phones. These packets carry
                // the Fax kind and no location, primary flag, country code or extension.
                var phoneAddressPacketId = Frame.AggregateId(contactId, faxNumber.Id ?? string.Empty);

                var output = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = phoneAddressPacketId,
                        Kind = PhoneAddressPacketKind.Fax,
                        DisplayOrder = index,
                        Subject = faxNumber.Department ?? string.Empty,
                        PhoneNumber = faxNumber.Value ?? string.Empty,
                        Parent = PolymorphicIds.From(contactId, contactPacketTypeName),
                    },
                    Source =
                    {
                        Content = Serialize(faxNumber),
                        View_Url = GetViewUrl(faxNumber),
                    }
                }.Create();

                yield return output;
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            foreach (var (index, postalAddress) in Input.Address.EmptyIfNull().WithIndexes())
            {
                // String interpolation turns a null address id into an empty string before it is
                // aggregated with the contact id.
                var postalAddressPacketId = Frame.AggregateId(contactId, $"{postalAddress.Id}");

                // The street text is applied through WithStreets after the initializer and before
                // Create, and a null Street is passed as an empty string.
                var output = new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = postalAddressPacketId,
                        DisplayOrder = index,
                        Location = AddressPacketLocations.Parse(postalAddress.Address_Type),
                        IsPrimary = postalAddress.Is_Primary == 1,
                        AttentionTo = postalAddress.House_Building ?? string.Empty,
                        City = postalAddress.City ?? string.Empty,
                        Region = postalAddress.State ?? string.Empty,
                        PostalCode = postalAddress.Zip_Code ?? string.Empty,
                        Country = postalAddress.Country ?? string.Empty,
                        Parent = PolymorphicIds.From(contactId, contactPacketTypeName),
                    },
                    Source =
                    {
                        Content = Serialize(postalAddress),
                        View_Url = GetViewUrl(postalAddress),
                    }
                }.WithStreets(postalAddress.Street ?? string.Empty).Create();

                yield return output;
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            var emailAddressIds = Input.Email_Ids
                .SplitComma(StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim()).WhereIsNotBlank();

            foreach (var (index, emailAddressId) in emailAddressIds.WithIndexes())
            {
                // The id comes from the position rather than the address, so reordering the source
                // string changes which id each address gets.
                var emailAddressPacketId = Frame.AggregateId(contactId, $"{index}");

                var output = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = emailAddressPacketId,
                        DisplayOrder = index,
                        Value = emailAddressId,
                        Parent = PolymorphicIds.From(contactId, contactPacketTypeName),
                    },
                    Source =
                    {
                        Content = Serialize(emailAddressId),
                        View_Url = GetViewUrl(emailAddressId),
                    }
                }.Create();

                yield return output;
            }
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            // The packet reuses the contact id, so there is one web address per contact, with a
            // null Website passed as an empty string.
            var output = new Frame<WebAddressPacket>
            {
                Original =
                {
                    Id = contactId,
                    Value = Input.Website ?? string.Empty,
                    Parent = PolymorphicIds.From(contactId, contactPacketTypeName),
                }
            }.CreateIfValid();

            yield return output;
        }

        if (Include_ContactNote.IsEnabled())
        {
            // The note reuses the contact id and wraps Note through TextMember.FromText, giving
            // one note per contact.
            var output = new Frame<NotePacket>
            {
                Original =
                {
                    Id = contactId,
                    Description = TextMember.FromText(Input.Note),
                    Parent = PolymorphicIds.From(contactId, contactPacketTypeName),
                }
            }.CreateIfValid();

            yield return output;
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // There are four fixed definition/value pairs. Only the birth date is converted,
            // through GetDate and StringValue; company, specialty and Ssn pass through as raw
            // strings.
            var customStringAttributes = new[]
            {
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(GetDate(Input.Date_Of_Birth))),
                (CustomFieldDefinitionPacketNames.Employer_Name, Input.Company),
                (CustomFieldDefinitionPacketNames.Job_Description, Input.Specialty),
                (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.Ssn)
            };

            foreach (var (attributeName, attributeValue) in customStringAttributes)
            {
                // The value id is scoped to the contact. The definition id on the next lines joins
                // the table name with the attribute name, so all contacts point at the same four
                // definitions.
                var contactCustomFieldValuePacketId = Frame.AggregateId(contactId, attributeName);

                var output = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = contactCustomFieldValuePacketId,
                        Value = attributeValue ?? string.Empty,
                        Parent = PolymorphicIds.From(contactId, contactPacketTypeName),
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(contactPacketTypeName, attributeName)
                        }
                    }
                }.CreateIfValid();

                yield return output;
            }
        }
    }

    /// <summary>
    /// The token is not used in this method; the cache itself is the async sequence of records.
    /// </summary>
    protected override IAsyncEnumerable<ContactDetailJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
