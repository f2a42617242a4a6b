/*
 * Turns each legacy contact held in an in-memory cache into a stream of migration packets: one
 * contact record plus phone, email, postal, web, note and employer custom-field packets.
 * GetItemsAsync supplies the contacts, and ConvertItemAsync handles one contact at a time. It
 * first resolves the contact's address records through the address lookup, then derives the names,
 * and then emits each packet kind only when its include switch reports enabled. Every child packet
 * points back to the contact through a parent reference built from the contact id and the contact
 * packet table name.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

/// <summary>
/// Extract agent for PC Law Contact entities.
/// Produces ContactPacket, PhoneNumberAddressPacket, EmailAddressPacket, PostalAddressPacket,
/// WebAddressPacket, NotePacket, and CustomFieldValuePacket from legacy data.
/// </summary>
internal class ContactAgent
    : Agent<
        Legacy.Contact,
        Include_Any
    >
{
    #region Inputs

    /// <summary>
    /// The seven include switches are required and init-only, so the agent cannot be built without
    /// all of them. ConvertItemAsync checks each one with IsEnabled before it yields that packet
    /// kind.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress
    {
        protected get;
        init;
    }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber
    {
        protected get;
        init;
    }
    public required Include_ContactEmailAddress Include_ContactEmailAddress
    {
        protected get;
        init;
    }
    public required Include_ContactWebAddress Include_ContactWebAddress
    {
        protected get;
        init;
    }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue
    {
        protected get;
        init;
    }

    /// <summary>
    /// Cache is the source of the contacts to convert. ContactAddressLookup is read only through
    /// its ById map in GetAddresses, which turns a contact's address ids into address records.
    /// </summary>
    public required ContactCache Cache { protected get; init; }
    public required ContactAddressCache ContactAddressLookup { protected get; init; }

    #endregion Inputs

    #region Outputs

    /// <summary>
    /// The token is not used here; the cache itself is handed back as the sequence of contacts.
    /// </summary>
    protected override IAsyncEnumerable<Legacy.Contact> GetItemsAsync(
        CancellationToken Token
    )
    {
        // Stream the ENTIRE cache directly — do NOT collect to a List.
        // The cache already has all records in memory; collecting would duplicate them.
        return Cache;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Legacy.Contact Input,
        QueryExtractorInputContext InputContext
    )
    {
        // The text form of the contact id is the root of every packet id built below. Together
        // with the table name, it also forms the parent reference of every child packet.
        var id = $"{Input.Id}";
        var containerName = MigrationDbContextTables.ContactPacket;

        // Addresses are resolved once and reused by every loop below. When none resolve, the name
        // override is skipped and no phone, email, postal or web packets are produced.
        var stateContactAddresses = GetAddresses(Input, ContactAddressLookup);

        // Candidates are listed in priority order and blank ones are removed before Coalesce. A
        // contact with a blank display name therefore gets the abbreviated reference code as its
        // full name.
        var fullName = (
            new[] { Input.DisplayName, Input.ReferenceCode.AbbreviatedName() }
        ).WhereIsNotBlank().Coalesce();

        var kind = Input.IsCompany
            ? ContactPacketKind.Company
            : ContactPacketKind.Person;

        // All four start from the abbreviated reference code and keep it unless the contact is a
        // person with at least one resolved address.
        var firstName = Input.ReferenceCode.AbbreviatedName();
        var middleName = Input.ReferenceCode.AbbreviatedName();
        var lastName = Input.ReferenceCode.AbbreviatedName();
        var employer = Input.ReferenceCode.AbbreviatedName();

        // Only the first resolved address supplies names. Any further addresses contribute only
        // their phone, email, postal and web packets.
        if (stateContactAddresses.FirstOrDefault() is { } aa)
        {
            // For a company, the first address's IsLikelyACompany_Name sits between the display
            // name and the earlier fallback. It is therefore used only when the display name is
            // blank.
            if (kind == ContactPacketKind.Company)
            {
                // at least provide a backup company name
                fullName = (
                    new[] { Input.DisplayName, aa.IsLikelyACompany_Name(), fullName }
                ).WhereIsNotBlank().Coalesce();
            }
            else
            {
                // For a person, the address name parts replace the defaults as they are, with no
                // non-blank filtering applied here.
                firstName = aa.Name_First;
                middleName = aa.Name_Middle;
                lastName = aa.Name_Last;

                // Employer is not set on the contact packet. It is emitted further down as the
                // value of the employer custom field.
                employer = aa.Company;
            }
        }

        if (Include_Contact.IsEnabled())
        {
            // The contact packet is built with Create, while every child packet below goes through
            // CreateIfValid.
            yield return new Frame<ContactPacket>().With(x =>
            {
                x.Original.Status = GetPacketStatus(Input.Status);
                x.Original.Id = id;
                x.Original.Kind = kind;
                x.Original.ReferenceCode = Input.ReferenceCode;
                x.Original.FullName = fullName;
                x.Original.FirstName = firstName;
                x.Original.MiddleName = middleName;
                x.Original.LastName = lastName;
            }).Create();
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            foreach (var item in stateContactAddresses)
            {
                // Each tuple holds the slot name, the number, the location, the phone kind and the
                // display order. The slot name feeds the child id, so a cell and a car phone on
                // the same address get distinct ids. Both of those share the MobileNumber kind and
                // are ordered 1 and 2.
                var phones = new[]
                {
                    (
                        AddressPacketNames.MobileNumber,
                        item.Phone_Cell,
                        AddressPacketLocation.Nomadic,
                        PhoneAddressPacketKind.MobileNumber,
                        1
                    ),
                    (
                        AddressPacketNames.CarPhoneNumber,
                        item.Phone_Car,
                        AddressPacketLocation.Nomadic,
                        PhoneAddressPacketKind.MobileNumber,
                        2
                    ),
                    (
                        AddressPacketNames.HomeNumber,
                        item.Phone_Home,
                        AddressPacketLocation.Home,
                        PhoneAddressPacketKind.AnyNumber,
                        1
                    ),
                    (
                        AddressPacketNames.Pager,
                        item.Phone_Pager,
                        AddressPacketLocation.Nomadic,
                        PhoneAddressPacketKind.AnyNumber,
                        1
                    ),
                    (
                        AddressPacketNames.WorkNumber,
                        item.Phone_Work,
                        AddressPacketLocation.Work,
                        PhoneAddressPacketKind.AnyNumber,
                        1
                    ),
                };

                foreach (var i in phones)
                {
                    var (name, email, loc, type, order) = i;

                    yield return new Frame<PhoneAddressPacket>()
                        .With(x =>
                        {
                            // For contact 42 and address 7, the work phone id aggregates "42", "7"
                            // and the WorkNumber name. Each address therefore gives one packet
                            // attempt per phone slot, five in total, with no clash between
                            // addresses.
                            x.Original.Id = Frame.AggregateId(id, $"{item.Id}", name);
                            x.Original.Kind = type;
                            x.Original.DisplayOrder = order;
                            x.Original.Location = loc;
                            x.Original.PhoneNumber = email;
                            // Parent ties the phone to the contact, not to the address record it
                            // came from.
                            x.Original.Parent = PolymorphicIds.From(id, containerName);
                        })
                        .CreateIfValid();
                }
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            foreach (var item in stateContactAddresses)
            {
                // Work and home email both use display order 1. They are told apart by slot name
                // and location.
                var phones = new[]
                {
                    (
                        AddressPacketNames.WorkEmail,
                        item.Email_Work,
                        AddressPacketLocation.Work,
                        1
                    ),
                    (
                        AddressPacketNames.HomeEmail,
                        item.Email_Home,
                        AddressPacketLocation.Home,
                        1
                    ),
                };

                foreach (var i in phones)
                {
                    var (name, email, loc, order) = i;

                    yield return new Frame<EmailAddressPacket>()
                        .With(x =>
                        {
                            // The id follows the same contact, address and slot-name pattern as
                            // the phone ids, so the email and phone slot names must stay distinct.
                            x.Original.Id = Frame.AggregateId(id, $"{item.Id}", name);
                            x.Original.DisplayOrder = order;
                            x.Original.Location = loc;
                            x.Original.Value = email;
                            x.Original.Parent = PolymorphicIds.From(id, containerName);
                        })
                        .CreateIfValid();
                }
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            foreach (var item in stateContactAddresses)
            {
                // Each address yields a single postal entry under MainAddress, with work location
                // and display order 0.
                var phones = new[]
                {
                    (
                        AddressPacketNames.MainAddress,
                        new[] { item.Address_Line1, item.Address_Line2 },
                        item.Address_City,
                        item.Address_Region,
                        item.Address_PostalCode,
                        item.Address_Country,
                        AddressPacketLocation.Work,
                        0
                    ),
                };

                foreach (var i in phones)
                {
                    var (name, streets, city, region, postcode, country, loc, order) = i;

                    yield return new Frame<PostalAddressPacket>()
                        .With(x =>
                        {
                            x.Original.Id = Frame.AggregateId(id, $"{item.Id}", name);
                            x.Original.DisplayOrder = order;
                            x.Original.Location = loc;
                            x.Original.City = city;
                            x.Original.Region = region;
                            x.Original.PostalCode = postcode;
                            x.Original.Country = country;
                            x.Original.Parent = PolymorphicIds.From(id, containerName);
                        })
                        .WithStreets(streets)
                        .CreateIfValid();
                }
            }
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            foreach (var item in stateContactAddresses)
            {
                // The work website is the only web field read, one entry per address with display
                // order 0.
                var phones = new[]
                {
                    (
                        AddressPacketNames.IndividualOrBusinessWebAddress,
                        item.Work_Website,
                        AddressPacketLocation.Work,
                        0
                    ),
                };

                foreach (var i in phones)
                {
                    var (name, email, loc, order) = i;

                    yield return new Frame<WebAddressPacket>()
                        .With(x =>
                        {
                            x.Original.Id = Frame.AggregateId(id, $"{item.Id}", name);
                            x.Original.DisplayOrder = order;
                            x.Original.Location = loc;
                            x.Original.Value = email;
                            x.Original.Parent = PolymorphicIds.From(id, containerName);
                        })
                        .CreateIfValid();
                }
            }
        }

        if (Include_ContactNote.IsEnabled())
        {
    #region Notes

            // The note id combines the note names with the contact id and no address id. Each
            // contact therefore yields one legacy note attempt, even when it has no addresses.
            yield return new Frame<NotePacket>()
                .With(x =>
                {
                    x.Original.Id = Frame.AggregateId(
                        NotePacketNames.ContactNotes,
                        $"{Input.Id}",
                        NotePacketNames.Legacy
                    );
                    // The contact's own Notes text becomes the note description.
                    x.Original.Description = TextMember.FromText(Input.Notes);
                    x.Original.Parent = PolymorphicIds.From(id, containerName);
                })
                .CreateIfValid();

            #endregion Notes
        }

        // Custom field value packets for legacy fields that don't have native equivalents
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Each field name and value pair yields one packet, so another legacy field only needs
            // another tuple here. The employer value comes from the first address for persons, or
            // from the reference code fallback otherwise.
            var customFieldValues = new[]
            {
                (
                    fieldName: CustomFieldDefinitionPacketNames.Employer_Name,
                    value: CustomFieldValuePacket.StringValue(employer)
                ),
            };

            foreach (var (fieldName, value) in customFieldValues)
            {
                yield return new Frame<CustomFieldValuePacket>()
                    .With(x =>
                    {
                        // The value id pairs the contact id with the field name. The definition id
                        // pairs the contact table name with the field name, so every contact's
                        // employer value points at the same definition.
                        x.Original.Id = Frame.AggregateId(id, fieldName);
                        x.Original.Value = value;
                        x.Original.Parent = PolymorphicIds.From(id, containerName);
                        x.Original.CustomFieldDefinition.Id = Frame.AggregateId(
                            containerName,
                            fieldName
                        );
                    })
                    .CreateIfValid();
            }
        }
    }

    /// <summary>
    /// Walks Input.AddressIds in order and looks each id up in ById. Lookups that give null are
    /// dropped, so an id with no address record produces nothing. An id listed twice produces the
    /// same record twice, and an empty id list gives an empty array.
    /// </summary>
    private static ImmutableArray<ContactAddress> GetAddresses(
        Legacy.Contact Input,
        ContactAddressCache ContactAddressLookup
    )
    {
        return
        [
            .. Input
                .AddressIds.Select(x => new
                {
                    x,
                    V = ContactAddressLookup.ById.TryGetValue(x),
                })
                .Where(x => x.V != null)
                .Select(x => x.V!),
        ];
    }

    #endregion Outputs
}
