/*
 * Converts each person record from a cache into a stream of contact-related packets, one packet
 * kind per include flag. ConvertItemAsync derives a single id from the person's id and builds
 * every packet from it: the contact itself, its address, phones, email, website, custom fields,
 * note and category link. Child packets point back to the contact through a parent reference typed
 * as a contact packet. Packets are yielded lazily, so nothing is built until the caller enumerates
 * the async sequence.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Extract.ZenleVik.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class ContactAgent_Person : Agent<PersonJson, Include_Any>
{
    /// <summary>
    /// Each include flag is required at construction and readable only inside this class hierarchy;
    /// each one independently switches one packet kind on or off in ConvertItemAsync.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    /// <summary>
    /// Source of person records; GetItemsAsync hands it back unchanged as the item sequence.
    /// </summary>
    public required Common.ZenleVik.Agents.PersonApiCache Cache { protected get; init; }

    /// <summary>
    /// Yields packets in a fixed order: contact, postal address, phones, email, web, custom fields,
    /// note, category link. The contact frame is built with Create, while every other frame goes
    /// through CreateIfValid.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonJson Input, QueryExtractorInputContext InputContext)
    {
        // This id serves as the contact's id, as the parent id of every child packet, and as the
        // Id of the single-valued children. Phones and static custom fields combine it with a tag
        // through Frame.AggregateId, so several packets under one person get separate ids.
        var idLeadPersonCompany = GetLeadPersonCompanyId(Input.Id);
        var typeContact = MigrationDbContextTables.ContactPacket;
        if (Include_Contact.IsEnabled())
        {
            // Archived persons are still emitted, with Deleted status. FullName keeps only
            // non-blank parts joined by spaces. For example, "Ana", null, "Ruiz" gives "Ana Ruiz".
            // The separate name fields turn null into an empty string.
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Status = Input.Archived ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = idLeadPersonCompany,
                    Kind = ContactPacketKind.Person,

                    FullName = new[] {Input.First_Name, Input.Middle_Initial, Input.Last_Name}.WhereIsNotBlank().JoinSpace(),
                    FirstName = Input.First_Name ?? "",
                    MiddleName = Input.Middle_Initial ?? "",
                    LastName = Input.Last_Name ?? "",
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }
            .WithMeta(Input)
            .Create();
        }

        // When Address is null, the conditional access turns every field and both street lines
        // into empty strings instead of throwing.
        if (Include_ContactPostalAddress.IsEnabled())
        {
            yield return new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = idLeadPersonCompany,
                    City = Input.Address?.City ?? "",
                    Region = Input.Address?.State ?? "",
                    PostalCode = Input.Address?.Zip_Code ?? "",
                    Country = Input.Address?.Country ?? "",
                    Parent = PolymorphicIds.From(idLeadPersonCompany, typeContact),
                },
            }
            .WithStreets(
                [
                    Input.Address?.Address1 ?? "",
                    Input.Address?.Address2 ?? "",
                ]
            )
            .CreateIfValid();
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Three fixed slots produce one frame each, even when a number is null and becomes "".
            // The tags "CellPhone", "HomePhone" and "WorkPhone" keep the three ids distinct. All
            // three share display order 1.
            foreach (var (aggregateId, number, location, kind, displayOrder) in new[]
            {
                ("CellPhone", Input.Cell_Phone_Number, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 1),
                ("HomePhone", Input.Home_Phone_Number, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 1),
                ("WorkPhone", Input.Work_Phone_Number, AddressPacketLocation.Business, PhoneAddressPacketKind.Phone, 1),
            })
            {
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(idLeadPersonCompany, aggregateId),
                        Kind = kind,
                        DisplayOrder = displayOrder,
                        Location = location,
                        PhoneNumber = number ?? "",
                        Parent = PolymorphicIds.From(idLeadPersonCompany, typeContact),
                    },
                }
                .CreateIfValid();
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // A null Email becomes an empty string before the frame goes to CreateIfValid.
            yield return new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = idLeadPersonCompany,
                    Value = Input.Email ?? "",
                    Parent = PolymorphicIds.From(idLeadPersonCompany, typeContact),
                },
            }
            .CreateIfValid();
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            // A null Website becomes an empty string before the frame goes to CreateIfValid.
            yield return new Frame<WebAddressPacket>
            {
                Original =
                {
                    Id = idLeadPersonCompany,
                    Value = Input.Website ?? "",
                    Parent = PolymorphicIds.From(idLeadPersonCompany, typeContact),
                },
            }
            .CreateIfValid();
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Values from GetCustomFieldValuePacketsAsync are passed through first, ahead of the
            // fixed custom fields below.
            await foreach (var item in GetCustomFieldValuePacketsAsync(idLeadPersonCompany, typeContact, Input).DefaultAwait())
            {
                yield return item;
            }
            
            // Birthdate is stored as a string custom field value. Its definition id comes from the
            // contact type and the field name, and the field name also serves as the aggregate
            // tag.
            foreach (var (aggregateId, value) in new[]
            {
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Birthdate)),
            })
            {
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(idLeadPersonCompany, aggregateId),
                        Value = value,
                        Parent = PolymorphicIds.From(idLeadPersonCompany, typeContact),
                        CustomFieldDefinition = {Id = GetStaticCustomFieldDefinitionId(typeContact, aggregateId)},
                    },
                }
                .CreateIfValid();
            }
        }

        if (Include_ContactNote.IsEnabled())
        {
            // Notes are wrapped by TextMember.FromText rather than stored as a raw string.
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = idLeadPersonCompany,
                    Description = TextMember.FromText(Input.Notes),
                    Parent = PolymorphicIds.From(idLeadPersonCompany, typeContact),
                },
            }
            .CreateIfValid();
        }

        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // Links this contact as a participant in the category taken from People_Group. When
            // People_Group is null, GetContactCategoryId receives a null id.
            yield return new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = idLeadPersonCompany,
                    ContactCategory = {Id = GetContactCategoryId(Input.People_Group?.Id)},
                    Participant = {Type = typeContact, Id = idLeadPersonCompany},
                },
            }
            .CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<PersonJson> GetItemsAsync(CancellationToken Token) => Cache;
}
