/*
 * Converts each legacy postal row that belongs to the Fnl table into a postal-address packet under
 * its parent contact, but only when the contact-postal-address include is enabled; otherwise the
 * item yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawLogix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawLogix.Agents;

internal class AddressPostalAgent
    : Agent<AddressPostal, Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AddressPostal Input,
        QueryExtractorInputContext InputContext)
    {
        // The row's Id is formatted as a string and used as the packet's Id.
        var Id = $"{Input.Id}";

        // Location comes only from Type and defaults to Home. The three address lines go to
        // WithStreets as one array. Timestamps are moved into the target time zone before Create
        // builds the frame.
        if (Include_ContactPostalAddress.IsEnabled() &&
            Input.Fk_Table == Table.Fnl)
            yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Subject = Input.Type,
                        Location = AddressPacketLocations.Parse(Input.Type, AddressPacketLocation.Home),
                        City = Input.City,
                        Region = Input.State,
                        County = Input.County,
                        Country = Input.Country,
                        Parent = PolymorphicIds.FromContact($"{Input.Parent_Id}"),
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
                        Updated = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) }
                    },
                    Source = { Content = SerializeToString(Input) }
                },
                [Input.Address_Line_1, Input.Address_Line_2, Input.Address_Line_3]).Create();
    }
}
