/*
 * Turns each LinkedIn contact record from a cached query into storage packets: one person packet
 * plus child packets for its email address, phone numbers, websites and instant messenger
 * accounts. GetItemsAsync supplies the records straight from Cache, and ConvertItemAsync yields
 * packets per record as a lazy async stream. Each packet kind is emitted only when its include
 * flag is enabled, and every child packet points back to the contact through a parent id built
 * from the contact's id and the ContactPacket table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LinkedIn.Caching;
using UniversalMigrator.Connectivity.LinkedIn;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LinkedIn.Agents;

internal class ContactAgent : Agent<ContactJson, Include_Any>
{
    /// <summary>
    /// Each include flag and Cache are required init-only properties, so every object initializer
    /// must set all six, and the protected getters keep them readable only from this type and its
    /// subclasses.
    /// </summary>
    public required Include_Contact Include_Contact
    {
        protected get;
        init;
    }

    public required Include_ContactEmailAddress Include_ContactEmailAddress
    {
        protected get;
        init;
    }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber
    {
        protected get;
        init;
    }

    public required Include_ContactWebAddress Include_ContactWebAddress
    {
        protected get;
        init;
    }

    public required Include_ContactSocialAddress Include_ContactSocialAddress
    {
        protected get;
        init;
    }

    public required ContactDetailApiQuery Cache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
    {
        // The contact's DynamicJsonId is both the person packet's id and the seed for every child
        // packet's id and parent link, which ties the packets together.
        var dynamicJsonId = Input.DynamicJsonId;
        var dynamicJsonTable = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            var packet = new Frame<ContactPacket>();

            packet.Original.Id = dynamicJsonId;

            packet.Original.Kind = ContactPacketKind.Person;

            packet.Original.FirstName = Input.FirstName.Coalesce();
            packet.Original.LastName = Input.LastName.Coalesce();

            // The whole input record is serialized into the source content alongside the mapped
            // name fields.
            packet.Source.Content = Serialize(Input);

            // The person packet goes through Create, while child packets go through CreateIfValid.
            var result = packet.Create();

            yield return result;
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            (string? type, string? emailAddress)[] arguments = [(Input.EmailAddress?.Type, Input.EmailAddress?.EmailAddress)];

            foreach (var (index, (argumentType, argumentEmailAddress)) in arguments.WithIndexes())
            {
                var packet = new Frame<EmailAddressPacket>();

                // Child ids combine the contact id with the item's position, so the third phone
                // number gets index "2"; reordering a source list changes which id each item
                // receives.
                packet.Original.Id = Frame.AggregateId(dynamicJsonId, $"{index}");
                
                packet.Original.Subject = argumentType.Coalesce();
                // Location is parsed from the same type string that fills Subject.
                packet.Original.Location = AddressPacketLocations.Parse(argumentType);
                packet.Original.Value = argumentEmailAddress.Coalesce();

                packet.Original.Parent = PolymorphicIds.From(dynamicJsonId, dynamicJsonTable);

                var result = packet.CreateIfValid();

                yield return result;
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // A null list is skipped by the pattern match, so no phone packets are yielded.
            if (Input.PhoneNumbers is { } phoneNumbers)
            {
                foreach (var (index, argument) in phoneNumbers.WithIndexes())
                {
                    var packet = new Frame<PhoneAddressPacket>();

                    packet.Original.Id = Frame.AggregateId(dynamicJsonId, $"{index}");

                    packet.Original.PhoneNumber = (argument.PhoneNumber?.Number).Coalesce();

                    packet.Original.Parent = PolymorphicIds.From(dynamicJsonId, dynamicJsonTable);

                    var result = packet.CreateIfValid();

                    yield return result;
                }
            }
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            if (Input.Websites is { } websites)
            {
                foreach (var (index, argument) in websites.WithIndexes())
                {
                    var packet = new Frame<WebAddressPacket>();

                    packet.Original.Id = Frame.AggregateId(dynamicJsonId, $"{index}");

                    packet.Original.Subject = argument.Label.Coalesce();
                    // Location is parsed from the label that also fills Subject.
                    packet.Original.Location = AddressPacketLocations.Parse(argument.Label);
                    packet.Original.Value = argument.Url.Coalesce();

                    packet.Original.Parent = PolymorphicIds.From(dynamicJsonId, dynamicJsonTable);

                    var result = packet.CreateIfValid();

                    yield return result;
                }
            }
        }

        if (Include_ContactSocialAddress.IsEnabled())
        {
            if (Input.InstantMessengers is { } instantMessengers)
            {
                foreach (var (index, argument) in instantMessengers.WithIndexes())
                {
                    var packet = new Frame<SocialAddressPacket>();

                    packet.Original.Id = Frame.AggregateId(dynamicJsonId, $"{index}");

                    // The provider becomes the subject and the messenger's Id becomes the alias.
                    packet.Original.Subject = argument.Provider.Coalesce();
                    packet.Original.Alias = argument.Id.Coalesce();

                    packet.Original.Parent = PolymorphicIds.From(dynamicJsonId, dynamicJsonTable);

                    var result = packet.CreateIfValid();

                    yield return result;
                }
            }
        }
    }

    /// <summary>
    /// The Cache query is itself the async sequence of contacts and is returned as is.
    /// </summary>
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
