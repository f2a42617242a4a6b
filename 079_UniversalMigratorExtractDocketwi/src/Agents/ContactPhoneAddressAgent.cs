/*
 * Turns cached legacy phone entries whose parent type is a contact into phone packets linked to
 * that contact. GetItemsAsync narrows the cache to contact-owned entries. ConvertItemAsync yields
 * one packet per entry, but only when the contact-phone switch is on and the entry carries data;
 * otherwise it yields nothing.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Docketwise.Agents;
internal class ContactPhoneAddressAgent : Agent<Legacy.PhoneAddress, Include_Any>
{
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Legacy.PhoneAddressCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.PhoneAddress Input, QueryExtractorInputContext InputContext)
    {
        var id = $"{Input.Id}";
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            if (Input.Data is { } data)
            {
                var kind = PhoneAddressPacketKind.Phone;
                var location = AddressPacketLocation.Unknown;
                // The Fax flag changes only the kind and is independent of location, so an entry
                // flagged both Fax and Mobile becomes a fax with Mobile location.
                if (data.Fax) kind = PhoneAddressPacketKind.Fax;
                // Flags are tested in the order Mobile, Home, Daytime, Evening, Other, and the
                // first one set wins. With Home and Daytime both set the result is Personal, and
                // with no flag set the location stays Unknown.
                if (data.Mobile) location = AddressPacketLocation.Mobile;
                else if (data.Home) location = AddressPacketLocation.Personal;
                else if (data.Daytime) location = AddressPacketLocation.Business;
                else if (data.Evening) location = AddressPacketLocation.Personal;
                else if (data.Other) location = AddressPacketLocation.Unknown;
                yield return new Frame<PhoneAddressPacket>()
                {
                    Original = {
                        Id = id,
                        Kind = kind,
                        Location = location,
                        PhoneNumber = data.Number.Coalesce(),
                        Extension = data.Extension.Coalesce(),
                        Parent = PolymorphicIds.FromContact($"{Input.ParentId}"),
                    },
                    Source = {
                        Content = Serialize(Input)
                    }
                }.Create();
            }
        }
    }
    protected override IAsyncEnumerable<Legacy.PhoneAddress> GetItemsAsync(CancellationToken Token)
    {
        return Cache.SafeValues.Where(x => DataType.Contact.Equals(x.ParentType!)).ToAsyncEnumerable();
    }
}
