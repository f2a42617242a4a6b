/*
 * Converts each legacy AddressPostal row into a PostalAddressPacket owned by its contact, emitting
 * one element per row only while the contact postal address include option is on. Location is
 * always Custom, and the creation and update times are moved into the target time zone. The two
 * street columns are handed together to WithStreets.
 */
using System.Collections.Generic;
using global::UniversalMigrator;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Extract.WelnoVo;
using global::UniversalMigrator.Extract.WelnoVo.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class AddressPostalAgent : Agent<AddressPostal, Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(AddressPostal Input, QueryExtractorInputContext InputContext)
    {
        var id = GetAddressPostalId(Input.Id);
        if (Include_ContactPostalAddress.IsEnabled())
        {
            // WithStreets runs on the frame after the object initializer has filled it, and it
            // gets Street_1 and Street_2 in that order.
            var packet = new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = id,
                    Location = AddressPacketLocation.Custom,
                    City = Input.City,
                    Region = Input.Region,
                    PostalCode = Input.PostalCode,
                    County = Input.County,
                    Parent = PolymorphicIds.FromContact(GetContactId(Input.Contact_Id)),
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(GetUserId(Input.Created_By_Id))
                    },
                    Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
                }
            }.WithStreets([Input.Street_1, Input.Street_2]);
            // CreateIfValid turns the frame into the single yielded element for this row.
            yield return packet.CreateIfValid();
        }
    }
}
