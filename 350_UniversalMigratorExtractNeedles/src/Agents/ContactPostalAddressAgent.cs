/*
 * Turns each contact address row into a postal address packet, but only when the contact postal
 * address include option is enabled; otherwise the row yields nothing. The packet id comes from
 * the row's four-part key. The location is parsed from the address type, and the parent is the
 * contact. Both street lines are attached before CreateIfValid produces the single yielded frame.
 */
namespace UniversalMigrator.Extract.Needles.Agents;

using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

internal class ContactPostalAddressAgent : Agent<ContactAddress, Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactAddress Input, QueryExtractorInputContext InputContext)
    {
        // Null third or fourth key parts are replaced by a fixed text, so AggregateId always
        // receives four strings. The id is computed even when the option below is off.
        string MyId = Frame.AggregateId(
            Input.Id.Item1.ToString(),
            Input.Id.Item2.ToString(),
            Input.Id.Item3 ?? "This agent does not implement the legacy sample_data pathway.",
            Input.Id.Item4 ?? "This agent does not implement the legacy sample_data pathway.");
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            AddressPacketLocation Location = AddressPacketLocations.Parse(Input.Type);
            string ContactId = GetContactId(Input.ContactId);
            Frame<PostalAddressPacket> WithAddresses = new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Id = MyId,
                        DisplayOrder = Input.ContactId.Item2,
                        Location = Location,
                        IsPrimary = Input.IsPrimary,
                        City = Input.City,
                        Region = Input.State,
                        PostalCode = Input.Zipcode,
                        Country = Input.Country,
                        Parent = PolymorphicIds.FromContact(ContactId),
                        Updated =
                        {
                            At = Input.LastModified,
                        },
                    },
                }
                .WithStreets([Input.Address, Input.Address2])
                .CreateIfValid();
            yield return WithAddresses;
        }
    }
}
