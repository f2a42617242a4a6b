/*
 * Turns each contact id into storage frames for one contact or firm user. Ids come from the id
 * cache, and each id is looked up in the contact list cache. Internal firm users are built from
 * that list entry alone. Every other contact has its full details fetched from the API client and
 * expanded into frames for the contact, its roles, employer link, addresses, phone numbers,
 * emails, website, note and custom field values. Each Include_ flag decides whether its kind of
 * frame is produced at all.
 */
using System.Text.Json.Extensions;
using Testing.Common.Extensions;
using Testing.Common.Input.HtmlAgilityPack.Extensions;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Contacts;
using UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;
using UniversalMigrator.Connectivity.FirmCentral.Contacts.Details.Enums;
using UniversalMigrator.Connectivity.FirmCentral.Contacts.Details.Extensions;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using static UniversalMigrator.Connectivity.FirmCentral.Constants.Variables;
using Frame = UniversalMigrator.Storage.Frame;
using Packet = UniversalMigrator.Storage.Packet;
using ManyContactJson = UniversalMigrator.Connectivity.FirmCentral.Contacts.Many.ContactJson;
using DetailsContactType = UniversalMigrator.Connectivity.FirmCentral.Contacts.Details.ContactType;


namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// Agent that takes contact ids as input and yields frames as output; the work is split between
/// GetItemsAsync, which supplies the ids, and ConvertItemAsync, which converts one id at a time.
/// </summary>
internal class ContactAgent_Person : Agent<string, Include_Any>
{
    /// <summary>
    /// Each Include_ switch gates one frame type, and IsEnabled() is checked before that frame is
    /// built, so a disabled switch skips the work as well as the output. Include_Contact also gates
    /// the user frame, and Include_ContactEmailAddress also gates the user email frame.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    
    /// <summary>
    /// List-level contact records keyed by id; ConvertItemAsync reads ById to decide between the
    /// user path and the detail path.
    /// </summary>
    public required ContactApiCache Contacts { protected get; init; }
    /// <summary>
    /// Supplies the ids that GetItemsAsync hands to the agent.
    /// </summary>
    public required ContactIdApiCache Cache { protected get; init; }
    
    /// <summary>
    /// Returns an empty sequence when the id is not in Contacts.ById. Both branches return iterator
    /// methods, so no frame is built and no API call is made until the caller enumerates the
    /// result.
    /// </summary>
    protected override IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        IAsyncEnumerable<Frame> Result = AsyncEnumerable.Empty<Frame>();

        if (Contacts.ById.TryGetValue(Input, out ManyContactJson? Contact))
        {
            // Only an explicit true takes the user path; false and null both go to the detail
            // path.
            if (Contact.IsInternalFirmUser == true) { Result = Convert_ToUser(Contact); }
            else { Result = Convert_ToContact(Contact); }
        }
        
        return Result;
    }

    /// <summary>
    /// Builds frames for a firm user from the list record only, with no details request. It yields
    /// at most two frames.
    /// </summary>
    async IAsyncEnumerable<Frame> Convert_ToUser(ManyContactJson Input)
    {
        // A user without an id yields nothing, so no frame here has an empty key.
        if (Input.Id is null)
            yield break;

        string ContactId = FirmCentralHelpers.SafeFirmCentralId(Input.Id ?? Constants.Null);
        string ContactType = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
            yield return new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id = ContactId,
                        ReferenceCode = Input.ClientId ?? Constants.Null,
                        FirstName = Input.FirstName ?? Constants.Null,
                        MiddleName = Input.MiddleName ?? Constants.Null,
                        LastName = Input.LastName ?? Constants.Null,
                    },
                    Source =
                    {
                        Content = Serialize(Input)
                    }
                }.Create();

        // The single email is always given display order 1 and the Work location. It uses
        // CreateIfValid, while the contact frame above uses Create.
        if (Include_ContactEmailAddress.IsEnabled())
            yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = ContactId,
                        DisplayOrder = 1,
                        Location = AddressPacketLocation.Work,
                        Value = Input.EmailAddress ?? Constants.Null,
                        Parent = PolymorphicIds.From(ContactId, ContactType)
                    }
                }.CreateIfValid();
    }

    /// <summary>
    /// Forwards the list record's id. The overload below checks that id for null before any request
    /// is made.
    /// </summary>
    IAsyncEnumerable<Frame> Convert_ToContact(ManyContactJson Contact)
      => Convert_ToContact(Contact.Id);
    async IAsyncEnumerable<Frame> Convert_ToContact(string ContactId)
    {
        // Yields nothing if there is no default client, the id is null, or the details request
        // returns null. Otherwise it passes the fetched details to Convert and streams its frames.
        if (ApiClients.DefaultClient is { } Client &&
            ContactId is not null &&
            await Client.Contacts.GetAsync(ContactId).DefaultAwait() is { } Details)
            foreach (Frame Frame in Convert(Details))
                yield return Frame;
    }
    
    /// <summary>
    /// Maps a full contact record to frames, in this order: role links, employer link, contact,
    /// postal addresses, phone numbers, emails, website, note, then custom field values.
    /// </summary>
    IEnumerable<Frame> Convert(ContactJson Input)
    {
        string ContactId = FirmCentralHelpers.SafeFirmCentralId(Input.Id ?? Constants.Null);
        string ContactType = MigrationDbContextTables.ContactPacket;

        // One participation frame per role. Its id combines the contact id with the role's id, so
        // the same role on two contacts gives two distinct frames.
        if (Include_ContactCategoryParticipatingContact.IsEnabled())
            foreach (string Role in Input.Roles.EmptyIfNull())
            {
                string RoleId = ContactRoleId(Role);

                yield return new Frame<ContactCategoryParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactId, RoleId),
                            ContactCategory =
                            {
                                Id = RoleId
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = ContactId
                            }
                        }
                    }.CreateIfValid();
            }

        // Always yields one employer/employee link with this contact as the parent. The child id
        // comes from interpolating PrimaryContactId, so a null value becomes an empty string
        // before it reaches SafeFirmCentralId.
        if (Include_ContactRelatedContact.IsEnabled())
            yield return new Frame<ContactRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, Constants.Client_Employee),
                        Parent =
                        {
                            Type = ContactType,
                            Id = ContactId,
                            Kind = ContactRelatedEntityPacketKind.Employer
                        },
                        Child =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = FirmCentralHelpers.SafeFirmCentralId($"{Input.PrimaryContactId}"),
                            Kind = ContactRelatedEntityPacketKind.Employee
                        }
                    }
                }.CreateIfValid();
        
        if (Include_Contact.IsEnabled())
        {
            // Only an Active value of true gives PacketStatus.Active; every other value falls to
            // Inactive.
            PacketStatus Status = Input.Active switch
            {
                true => PacketStatus.Active,
                _ => PacketStatus.Inactive,
            };
            // Kind and FullName both switch on ContactType. A Company becomes a Firm named by its
            // BusinessName, and any other type becomes a Person with a null-marker FullName. Every
            // name part is trimmed.
            Frame<ContactPacket> ContactFrame = new()
            {
                Original =
                {
                    Status = Status,
                    Id = ContactId,
                    Kind = Input.ContactType switch
                    {
                        DetailsContactType.Company => ContactPacketKind.Firm,
                        _ => ContactPacketKind.Person,
                    },
                    ReferenceCode = Input.ClientId ?? Constants.Null,
                    FullName = Input.ContactType switch
                    {
                        DetailsContactType.Company => (Input.BusinessName).TrimSafe(),
                        _ => Constants.Null,
                    },
                    Prefix = (Input.Prefix ?? Constants.Null).TrimSafe(),
                    FirstName = (Input.FirstName ?? Constants.Null).TrimSafe(),
                    MiddleName = (Input.MiddleName ?? Constants.Null).TrimSafe(),
                    LastName = (Input.LastName ?? Constants.Null).TrimSafe(),
                    Suffix = (Input.Suffix ?? Constants.Null).TrimSafe(),
                    Title = (Input.JobTitle ?? Constants.Null).TrimSafe(),
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };
            yield return ContactFrame.Create(); 
        }
        
        if (Include_ContactPostalAddress.IsEnabled())
            foreach ((int Index, AddressJson Address) in Input.Addresses.WithIndexes())
            {
                // The location starts from the address type. An address whose id matches the
                // billing address's id is then forced to Billing, whatever its type said.
                AddressPacketLocation Location = GetLocation(Address.AddressType);
                if (Address.Id == Input.BillingAddress?.Id) { Location = AddressPacketLocation.Billing; }
                  
                  
                // The id comes from the address's own id, not the contact id, and the index from
                // WithIndexes becomes the display order. All three address lines are passed to
                // WithStreets, with missing lines replaced by the null marker.
                yield return new Frame<PostalAddressPacket>
                    {
                        Original =
                        {
                            Id = FirmCentralHelpers.SafeFirmCentralId(Address.Id ?? Constants.Null),
                            DisplayOrder = Index,
                            Location = Location,
                            City = Address.City ?? Constants.Null,
                            Region = Address.State ?? Constants.Null,
                            PostalCode = Address.ZipCode ?? Constants.Null,
                            Country = Address.Country ?? Constants.Null,
                            Parent = PolymorphicIds.From(ContactId, ContactType)
                        },
                        Source =
                        {
                            Content = Serialize(Address)
                        }
                    }.WithStreets([ 
                         Address.AddressLine1 ?? Constants.Null, Address.AddressLine2 ?? Constants.Null, Address.AddressLine3 ?? Constants.Null, ])
                     .CreateIfValid();
            }
        if (Include_ContactPhoneNumber.IsEnabled())
            foreach ((int Index, PhoneNumberJson PhoneNumber) in Input.PhoneNumbers.EmptyIfNull().WithIndexes())
            {
                // A single phone type supplies both the location and the phone kind through the
                // two out parameters.
                GetAddressType(PhoneNumber.PhoneType, 
                    out AddressPacketLocation PhoneNumberLocation,
                    out PhoneAddressPacketKind PhoneNumberKind
                );
                // One frame per phone number, keyed by the phone number's own id and ordered by
                // its position in the list.
                yield return new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id = FirmCentralHelpers.SafeFirmCentralId(PhoneNumber.Id ?? Constants.Null),
                            Kind = PhoneNumberKind,
                            DisplayOrder = Index,
                            Location = PhoneNumberLocation,
                            PhoneNumber = PhoneNumber.PhoneNumber ?? Constants.Null,
                            Parent = PolymorphicIds.From(ContactId, ContactType)
                        },
                        Source =
                        {
                            Content = Serialize(PhoneNumber)
                        }
                    }.CreateIfValid();
            }
        // Each email string is parsed and only the first address found is kept. An entry that
        // yields no parsed address is skipped, but the index still counts it, so display orders
        // can have gaps.
        if (Include_ContactEmailAddress.IsEnabled())
            foreach ((int Index, EmailAddressJson EmailAddress) in Input.EmailAddresses.WithIndexes())
                if (EmailAddress.EmailAddress.Parse().AsEmailAddresses().FirstOrDefault() is { } EmailAddressValue)
                {
                    AddressPacketLocation EmailAddressLocation = GetLocation(EmailAddress.EmailType);
                    if (EmailAddressValue.Address.AsText().Equals(Input.BillingAddress)) { EmailAddressLocation = AddressPacketLocation.Billing; }
                    // The stored value is the parsed address, not the raw string from the record.
                    yield return new Frame<EmailAddressPacket>
                        {
                            Original =
                            {
                                Id = FirmCentralHelpers.SafeFirmCentralId(EmailAddress.Id ?? Constants.Null),
                                DisplayOrder = Index,
                                Location = EmailAddressLocation,
                                Value = EmailAddressValue.Address,
                                Parent = PolymorphicIds.From(ContactId, ContactType)
                            }
                        }.CreateIfValid();
                }
        // At most one website per contact, keyed by the contact id. Coalesce is applied to the raw
        // Website value.
        if (Include_ContactWebAddress.IsEnabled())
            yield return new Frame<WebAddressPacket>
                {
                    Original =
                    {
                        Id = ContactId,
                        Value = Input.Website.Coalesce(),
                        Parent = PolymorphicIds.From(ContactId, ContactType)
                    }
                }.CreateIfValid();

        // At most one note per contact. It shares the contact id as its own id and is built from
        // the Note text.
        if (Include_ContactNote.IsEnabled())
            yield return new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = ContactId,
                        Description = TextMember.FromText(Input.Note),
                        Parent = PolymorphicIds.From(ContactId, ContactType)
                    }
                }.CreateIfValid();
        
        // Values from the record's custom field data. Each frame id pairs the contact id with the
        // field id, and that same field id is used as the definition id.
        if (Include_ContactCustomFieldValue.IsEnabled())
            foreach (CustomFieldValueJson CustomFieldValue in Input.CustomFieldData.EmptyIfNull())
            {
                string CustomFieldValueId = CustomFieldValue.Id ?? Constants.Null;
                // How the value text is derived is left to GetCustomFieldValue; this loop only
                // sets ids and the parent.
                string CustomFieldValueValue = GetCustomFieldValue(CustomFieldValue);
                yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactId, CustomFieldValueId),
                            Value = CustomFieldValueValue,
                            Parent = PolymorphicIds.From(ContactId, ContactType),
                            CustomFieldDefinition =
                            {
                                Id = CustomFieldValueId
                            }
                        },
                        Source =
                        {
                            Content = Serialize(CustomFieldValue)
                        }
                    }.CreateIfValid();
            }

        // Four fixed contact properties are stored as custom field values under named definitions.
        // This block shares Include_ContactCustomFieldValue with the loop above, so enabling it
        // turns on both.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            (string EntityType, string FieldId, string FieldValue)[] Fields = [
                (ContactType, CustomFieldDefinitionPacketNames.Name_DoingBusinessAs, Input.DoingBusinessAs ),
                (ContactType, CustomFieldDefinitionPacketNames.ReferredBy, Input.ReferredBy ),
                (ContactType, CustomFieldDefinitionPacketNames.Spouse_Name, Input.PartnerName ),          
                (ContactType, CustomFieldDefinitionPacketNames.Name_Nickname, Input.PreferredName ),           
            ];
            // For example, a DoingBusinessAs value gets the id AggregateId(ContactId, ContactType,
            // Name_DoingBusinessAs) and points to the definition AggregateId(ContactType,
            // Name_DoingBusinessAs). Including the definition key keeps the four frames for one
            // contact distinct.
            foreach ((string EntityType, string FieldId, string FieldValue) in Fields)
                yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactId, EntityType, FieldId),
                            Value = FieldValue.Coalesce(),
                            Parent = PolymorphicIds.From(ContactId, EntityType),
                            CustomFieldDefinition =
                            {
                                Id = Frame.AggregateId(EntityType, FieldId),
                            }
                        },
                    }.CreateIfValid();
        }
    }
    
    /// <summary>
    /// Turns the cached id list into an async sequence; each id becomes one ConvertItemAsync call.
    /// </summary>
    protected override IAsyncEnumerable<string?> GetItemsAsync(CancellationToken Token)
        => Cache.SafeIds.ToAsyncEnumerable();
}
