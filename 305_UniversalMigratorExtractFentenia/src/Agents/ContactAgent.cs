/*
 * Turns each legacy Client into migration packets: a person contact, three phone numbers, one
 * email, two postal addresses and a note. Clients come from the injected cache rather than a
 * database query. Each section is switched on or off by its own Include option. Every child
 * packet's Parent points at the contact id in the contact packet table, so the shared id ties the
 * sections together.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.FenteniaAccounting.Legacy;

namespace UniversalMigrator.Extract.FenteniaAccounting.Agents;

internal class ContactAgent : Agent<Client, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    /// <summary>
    /// Supplies the clients to convert, as used by GetItemsAsync.
    /// </summary>
    public required ClientCache Cache { protected get; init; }


    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
    {
        // A missing client id becomes the empty string, so every packet still gets a non-null Id
        // and Parent, while ReferenceCode keeps the raw, possibly null, Input.Id.
        var ContactIdAdditional = Input.Id ?? String.Empty;

        // Contact

        var ParentTableKind = MigrationDbContextTables.ContactPacket;

        // The contact is built with Create rather than CreateIfValid. Children below still
        // reference its id even when this section is disabled.
        if (Include_Contact.IsEnabled())
        {
            var ContactPacket = new Frame<ContactPacket>()
                {
                    Original =
                    {
                        Id = ContactIdAdditional,
                        Kind = ContactPacketKind.Person,
                        ReferenceCode = Input.Id,
                        FirstName = Input.FirstName,
                        MiddleName = Input.MiddleName,
                        LastName = Input.LastName,
                    },
                }
                .Create();

            yield return ContactPacket;
        }

        // Phone Numbers

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Each tuple is (tag, location, kind, number). The home fax is tagged Fax, located at
            // Home and given the Fax kind.
            var PhoneNumbers = new[]
            {
                ( Tags.Main, AddressPacketLocation.Home, PhoneAddressPacketKind.Voice, Input.Home_Phone ),
                ( Tags.Work, AddressPacketLocation.Work, PhoneAddressPacketKind.Voice, Input.Work_Phone ),
                ( Tags.Fax, AddressPacketLocation.Home, PhoneAddressPacketKind.Fax, Input.Home_Fax ),
            };

            foreach (var Item in PhoneNumbers)
            {
                var (Tag, Location, Kind, PhoneNumber) = Item;

                // The Id combines the contact id with the tag, so for client 42 the work phone and
                // the fax get ids derived from (42, Work) and (42, Fax). Tags within this array
                // must stay distinct.
                var ContactPhoneNumberPacket = new Frame<PhoneAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactIdAdditional, Tag),
                        Kind = Kind,
                        Location = Location,
                        PhoneNumber = PhoneNumber,
                        Parent = PolymorphicIds.From(ContactIdAdditional, ParentTableKind),
                    },
                }
                .CreateIfValid();

                yield return ContactPhoneNumberPacket;
            }
        }

        // Email Addresses

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // A single email, tagged Main with location Other. Its Id comes from the same (contact
            // id, Main) pair as the main phone, but in a different packet type.
            var EmailAddresses = new[]
            {
                ( Tags.Main, AddressPacketLocation.Other, Input.Email ),
            };

            foreach (var Item in EmailAddresses)
            {
                var (Tag, Location, Value) = Item;

                var ContactEmailAddressPacket = new Frame<EmailAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactIdAdditional, Tag),
                        Location = Location,
                        Value = Value,
                        Parent = PolymorphicIds.From(ContactIdAdditional, ParentTableKind),
                    },
                }
                .CreateIfValid();

                yield return ContactEmailAddressPacket;
            }
        }

        // Postal Addresses

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // The main address is Home and primary, and the billing address is stored as Work and
            // not primary.
            var EmailAddresses = new[]
            {
                ( Tags.Main, AddressPacketLocation.Home, Input.Address_Main, true ),
                ( Tags.Work, AddressPacketLocation.Work, Input.Address_Bill, false ),
            };

            foreach (var Item in EmailAddresses)
            {
                var (Tag, Location, Address, IsPrimary) = Item;

                // City, region, postal code and country are copied as fields, while the two street
                // lines go in through WithStreets before CreateIfValid.
                var ContactPostalAddressPacket = new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactIdAdditional, Tag),
                        Location = Location,
                        IsPrimary = IsPrimary,

                        City = Address.City,
                        Region = Address.Region,
                        PostalCode = Address.PostalCode,
                        Country = Address.Country,

                        Parent = PolymorphicIds.From(ContactIdAdditional, ParentTableKind),
                    },
                }
                .WithStreets(Address.Line1, Address.Line2)
                .CreateIfValid();

                yield return ContactPostalAddressPacket;
            }

        }

        // Note

        if (Include_ContactNote.IsEnabled())
        {
            // The note reuses the contact id itself as its Id, giving one note per client, with
            // Notes wrapped by TextMember.FromText.
            var NotePacket = new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = ContactIdAdditional,
                        Description = TextMember.FromText(Input.Notes),
                        Parent = PolymorphicIds.From(ContactIdAdditional, ParentTableKind),
                    },
                }
                .CreateIfValid();

            yield return NotePacket;
        }
    }

    /// <summary>
    /// Replaces the base database listing: the ClientCache is returned as the async sequence
    /// itself, instead of querying LegacyDb.
    /// </summary>
    protected override IAsyncEnumerable<Client> GetItemsAsync(CancellationToken Token)
    {
        return this.Cache;
    }
}
