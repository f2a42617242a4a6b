/*
 * Turns cached legacy postal addresses whose parent type is a contact into postal address packets
 * linked to that contact. GetItemsAsync narrows the cache to contact-owned addresses.
 * ConvertItemAsync yields one packet per address when the contact-address switch is on and the
 * address carries data, and it resolves the country name through the country cache.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Logging;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Docketwise.Agents;
internal class ContactPostalAddressAgent : Agent<Legacy.PostalAddress, Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Legacy.PostalAddressCache Cache { protected get; init; }
    public required Legacy.CountryCache Countries { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.PostalAddress Input, QueryExtractorInputContext InputContext)
    {
        var id = $"{Input.Id}";
        if (Include_ContactPostalAddress.IsEnabled())
        {
            if (Input.Data is { } data)
            {
                var street_0 = data.Street_Number_And_Name;
                // The second street line joins the non-blank apartment parts with a space, so
                // "Suite" and "4B" become "Suite 4B".
                var street_1 = new[] { data.Apartment_Suite_Floor, data.Apartment_Number }.WhereIsNotBlank().JoinSpace();
                // A country id missing from the cache, or a matching country with no name, throws
                // UnsupportedException instead of yielding a packet.
                var country = Countries.ById.TryGetValue(data.Country_Id)?.Name ?? throw new UnsupportedException();
                yield return new Frame<PostalAddressPacket>()
                {
                    Original = {
                        Id = id,
                        City = data.City.Coalesce(),
                        Region = data.Region.Coalesce(),
                        PostalCode = data.PostalCode.Coalesce(),
                        Country = country,
                        Parent = PolymorphicIds.FromContact($"{Input.ParentId}"),
                    },
                    Source = {
                        Content = Serialize(Input)
                    }
                }.WithStreets([street_0, street_1]).Create();
            }
        }
    }
    protected override IAsyncEnumerable<Legacy.PostalAddress> GetItemsAsync(CancellationToken Token)
    {
        return Cache.SafeValues.Where(x => DataType.Contact.Equals(x.ParentType!)).ToAsyncEnumerable();
    }
}
