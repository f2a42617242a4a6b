/*
 * Converts each AddressPostal_2 row into a PostalAddressPacket for its contact, using the same
 * contact postal address option as the AddressPostal conversion. Unlike that conversion, it
 * carries DisplayOrder, uses ParcelId as the reference code and State as the region, and sets no
 * created or updated stamps.
 */
using System.Collections.Generic;
using global::UniversalMigrator;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Extract.WelnoVo;
using global::UniversalMigrator.Extract.WelnoVo.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class AddressPostal_2Agent : Agent<AddressPostal_2, Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(AddressPostal_2 Input, QueryExtractorInputContext InputContext)
    {
        var id = GetAddressPostal_2Id(Input.Id);
        if (Include_ContactPostalAddress.IsEnabled())
        {
            var packet = new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = id,
                    DisplayOrder = Input.DisplayOrder,
                    ReferenceCode = Input.ParcelId,
                    Location = AddressPacketLocation.Custom,
                    City = Input.City,
                    Region = Input.State,
                    PostalCode = Input.PostalCode,
                    County = Input.County,
                    Parent = PolymorphicIds.FromContact(GetContactId(Input.ContactId))
                }
            }.WithStreets([Input.Street_1, Input.Street_2]);
            yield return packet.CreateIfValid();
        }
    }
}
