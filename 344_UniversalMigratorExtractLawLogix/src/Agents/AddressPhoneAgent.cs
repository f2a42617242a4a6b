/*
 * Converts each legacy phone row into a phone-address packet under its parent contact, yielding
 * nothing unless the contact-phone include is enabled and the row belongs to the Fnl table. Kind
 * and location are each read from the row's Description and Type, one field first and the other as
 * fallback. The raw row is serialized into the packet's source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawLogix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawLogix.Agents;

internal class AddressPhoneAgent
    : Agent<AddressPhone, Include_Any>
{
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(AddressPhone Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        if (Include_ContactPhoneNumber.IsEnabled() &&
            Input.Fk_Table == Table.Fnl)
        {
            // The enum's default value means "not recognized". Kind tries Description first, then
            // Type, and ends at Phone. Location tries Type first, then Description, and ends at
            // Home.
            var Kind = PhoneAddressPacketKinds.Parse(Input.Description, Default: default(PhoneAddressPacketKind));
            if (Kind == default) Kind = PhoneAddressPacketKinds.Parse(Input.Type, PhoneAddressPacketKind.Phone);
            var Location = AddressPacketLocations.Parse(Input.Type, Default: default(AddressPacketLocation));
            if (Location == default)
                Location = AddressPacketLocations.Parse(Input.Description, AddressPacketLocation.Home);

            yield return new Frame<PhoneAddressPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind = Kind,
                    Subject = Input.Type,
                    Location = Location,
                    PhoneNumber = Input.PhoneNumber,
                    Extension = Input.Extension,
                    Parent = PolymorphicIds.FromContact($"{Input.Parent_Id}")
                },
                Source = { Content = SerializeToString(Input) }
            }.Create();
        }
    }
}
