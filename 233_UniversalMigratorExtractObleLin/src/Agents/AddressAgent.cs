/*
 * Turns each legacy address row into a postal address packet when the contact postal address
 * switch is on, attaching it polymorphically to the parent record named by the first part of its
 * composite key.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class AddressAgent : Agent<Address, Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Address Input, QueryExtractorInputContext InputContext)
    {
        var packetId = GetAddressId((Input.Id.Item1, Input.Id.Item2));
        // Parent id and type both come from the first key part alone, so every address sharing
        // that part points at the same parent; only the packet id uses both parts.
        var keyFieldId = GetKeyFieldId(Input.Id.Item1);
        var parentType = GetParentType(Input.Id.Item1);

        if (Include_ContactPostalAddress.IsEnabled())
        {
            var output = new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = packetId,
                    Subject = Input.AddressType,
                    AttentionTo = Input.AttentionTo,
                    City = Input.City,
                    Region = Input.Region,
                    PostalCode = Input.Zip,
                    Country = Input.Country,
                    Parent = PolymorphicIds.From(keyFieldId, parentType)
                }
            }.WithStreets(new[]
                {
                    Input.Street_1, Input.Street_2, Input.Street_3, Input.Street_4, Input.Street_5, Input.Street_6
                }).CreateIfValid();

            yield return output;
        }
    }
}
