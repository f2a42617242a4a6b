/*
 * Turns each contact record read from the cache into a stream of migration packets: the contact
 * itself, then its emails, phones, postal addresses, a custom field value, relationships, a note
 * and tag links. Each packet kind is produced only when its matching Include_ switch is enabled,
 * so callers choose what is extracted by setting those switches. Every child packet is keyed from
 * the contact's id and points back to it through a parent reference built from that id and the
 * contact table.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;
using Resources = global::UniversalMigrator.Common.RocketMatter.Resources;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

/// <summary>
/// Reads ContactJson items through GetItemsAsync and yields untyped frame results from
/// ConvertItemAsync, one contact at a time.
/// </summary>
internal class ContactAgent : Agent<ContactJson, Include_Any>
{
    /// <summary>
    /// Each Include_ switch below gates one block in ConvertItemAsync; a disabled switch skips that
    /// block with no other effect on the rest.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }
    /// <summary>
    /// Serves as the item source itself: GetItemsAsync returns it directly, so it must be
    /// enumerable as ContactJson.
    /// </summary>
    public required ContactApiCache Cache { protected get; init; }
    /// <summary>
    /// Maps tag names from the contact to tag records; only the resolved record's Id is used.
    /// </summary>
    public required TagResolver TagResolver { protected get; init; }

    /// <summary>
    /// Yields packets in a fixed order: contact, emails, phones, postal addresses, custom field,
    /// relationships, note, tags.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, AgentContext InputContext)
    {
        // The contact's id as text; it is the root of every child packet id and parent reference
        // below.
        var XId = $"{Input.Id}";
        var XDefinitionType = MigrationDbContextTables.ContactPacket;
        // Defaults to Person and becomes Organization only when IsCompany is true.
        var XKind = ContactPacketKind.Person;
        var Fn = Input.FullName;
        var Fn_1 = Input.Name;
        var Fn_2 = Input.MiddleName;
        var Fn_3 = Input.LastName;

        if (Input.IsCompany)
        {
            XKind = ContactPacketKind.Organization;
        }

        if (Include_Contact.IsEnabled())
        {
            // The contact frame uses Create, while the fixed-slot child frames below go through
            // CreateIfValid.
            yield return new Frame<ContactPacket>()
            {
                Original =
                {
                    Id = XId,
                    Kind = XKind,
                    FullName = Fn ?? Resources.EmptyString,
                    FirstName = Fn_1 ?? Resources.EmptyString,
                    MiddleName = Fn_2 ?? Resources.EmptyString,
                    LastName = Fn_3 ?? Resources.EmptyString,
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.Create();
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // One frame is built per slot even when that email is null, because the value is
            // coalesced to empty and CreateIfValid decides the outcome.
            foreach (var Email in new[]
            {
                (EmailPacketForId: Resources.Work, Value: Input.WorkEmail, Location: AddressPacketLocation.Work),
                (EmailPacketForId: Resources.Home, Value: Input.HomeEmail, Location: AddressPacketLocation.Home),
            })
            {
                yield return new Frame<EmailAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(XId, Email.EmailPacketForId),
                        Location = Email.Location,
                        Value = Email.Value ?? Resources.EmptyString,
                        Parent = PolymorphicIds.From(XId, XDefinitionType),
                    },
                }.CreateIfValid();
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Four fixed slots; only the work phone carries a real extension, the others pass the
            // empty resource string.
            foreach (var Phone in new[]
            {
                (PhonePacketForId: Resources.WorkFax, Number: Input.WorkFax, Extension: Resources.EmptyString, Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Fax),
                (PhonePacketForId: Resources.Work, Number: Input.WorkPhone, Extension: Input.WorkPhoneExt, Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Phone),
                (PhonePacketForId: Resources.Home, Number: Input.HomePhone, Extension: Resources.EmptyString, Location: AddressPacketLocation.Home, Kind: PhoneAddressPacketKind.Phone),
                (PhonePacketForId: Resources.Mobile, Number: Input.MobilePhone, Extension: Resources.EmptyString, Location: AddressPacketLocation.Mobile, Kind: PhoneAddressPacketKind.Phone),
            })
            {
                yield return new Frame<PhoneAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(XId, Phone.PhonePacketForId),
                        Kind = Phone.Kind,
                        Location = Phone.Location,
                        PhoneNumber = Phone.Number ?? Resources.EmptyString,
                        Extension = Phone.Extension ?? Resources.EmptyString,
                        Parent = PolymorphicIds.From(XId, XDefinitionType),
                    },
                }.CreateIfValid();
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // The tuple copies each field with ?. so a missing address yields null fields, which
            // are then coalesced to empty strings below.
            foreach (var Address in new[]
            {
                (AddressPacketForId: Resources.Work, Json: Input.WorkAddress, AddressLine1: Input.WorkAddress?.AddressLine1, AddressLine2: Input.WorkAddress?.AddressLine2, City: Input.WorkAddress?.City, State: Input.WorkAddress?.State, PostalCode: Input.WorkAddress?.PostalCode, Country: Input.WorkAddress?.Country, Location: AddressPacketLocation.Work),
                (AddressPacketForId: Resources.Home, Json: Input.HomeAddress, AddressLine1: Input.HomeAddress?.AddressLine1, AddressLine2: Input.HomeAddress?.AddressLine2, City: Input.HomeAddress?.City, State: Input.HomeAddress?.State, PostalCode: Input.HomeAddress?.PostalCode, Country: Input.HomeAddress?.Country, Location: AddressPacketLocation.Home),
            })
            {
                yield return new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(XId, Address.AddressPacketForId),
                        Location = Address.Location,
                        City = Address.City ?? Resources.EmptyString,
                        Region = Address.State ?? Resources.EmptyString,
                        PostalCode = Address.PostalCode ?? Resources.EmptyString,
                        Country = Address.Country ?? Resources.EmptyString,
                        Parent = PolymorphicIds.From(XId, XDefinitionType),
                    },
                    Source = { Content = Serialize(Address.Json) },
                }.WithStreets([
                    Address.AddressLine1 ?? Resources.EmptyString,
                    Address.AddressLine2 ?? Resources.EmptyString,
                ]).CreateIfValid();
            }
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // A single entry: the primary contact id is stored as the value of the
            // PrimaryPointOfContact custom field on this contact.
            foreach (var CustomField in new[]
            {
                (CustomFieldDefinitionId: CustomFieldDefinitionPacketNames.PrimaryPointOfContact, Value: $"{Input.PrimaryContactId}"),
            })
            {
                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(XId, CustomField.CustomFieldDefinitionId),
                        Value = CustomField.Value,
                        Parent = PolymorphicIds.From(XId, XDefinitionType),
                        CustomFieldDefinition =
                        {
                            Id = GetStaticCustomFieldDefinitionId(XDefinitionType, CustomField.CustomFieldDefinitionId),
                        },
                    },
                }.CreateIfValid();
            }
        }

        if (Include_ContactRelatedContact.IsEnabled())
        {
            // A null relationship list is treated as empty, so no relationship frames are emitted.
            foreach (var Related in Input.Relationships.EmptyIfNull())
            {
                // The packet id is the relationship's own id, not an aggregate of the contact id.
                yield return new Frame<ContactRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = $"{Related.Id}",
                        Parent =
                        {
                            Type = XDefinitionType,
                            Id = XId,
                        },
                        Child =
                        {
                            Type = XDefinitionType,
                            Id = $"{Related.RelationshipId}",
                            Role = Related.Role ?? Resources.EmptyString,
                        },
                    },
                    Source = { Content = Serialize(Related) },
                }.Create();
            }
        }

        if (Include_ContactNote.IsEnabled())
        {
            // At most one note per contact; its id puts the note prefix before the contact id,
            // unlike the other aggregate ids here.
            yield return new Frame<NotePacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(Resources.DefaultId_Note, XId),
                    Description = TextMember.FromText(Input.Notes),
                    Parent = PolymorphicIds.From(XId, XDefinitionType),
                },
            }.CreateIfValid();
        }

        if (Include_TagRelatedContact.IsEnabled())
        {
            // Tag names are resolved to ids; an unresolved name gives a null id that formats as an
            // empty string and is removed by WhereIsNotBlank, and Distinct keeps one entry when
            // several names resolve to the same id, for example names mapping to 7 and 7 give a
            // single "7".
            var Tags = Input.Tags
                .EmptyIfNull()
                .Select(x => new { Name = x, TagId = TagResolver.GetByName(x)?.Id })
                .Select(x => $"{x.TagId}")
                .Distinct()
                .WhereIsNotBlank()
                .ToList();

            foreach (var TagId in Tags)
            {
                yield return new Frame<TagRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(XDefinitionType, XId, TagId),
                        Tag =
                        {
                            Id = TagId,
                        },
                        RelatedTo = PolymorphicIds.From(XId, XDefinitionType),
                    },
                }.Create();
            }
        }
    }

    /// <summary>
    /// The cache is returned as is; the cancellation token is not passed on to it.
    /// </summary>
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token) => Cache;
}
