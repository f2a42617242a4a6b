/*
 * Turns each legacy contact postal address into a postal address packet frame, under the same
 * rule: one frame when the postal-address include setting is enabled and the company contact id is
 * blank, otherwise none. The picklist type name gives the subject and location, a city cache
 * lookup fills city, region and postal code, and the five address lines become streets.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class ContactPostalAddressAgent : Agent<ContactPostalAddress, Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required PicklistItemCache Types { protected get; init; }
    public required CityCache Cities { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPostalAddress Input, QueryExtractorInputContext InputContext)
    {
        var ID = Input.Id ?? "";
        if (Include_ContactPostalAddress.IsEnabled() && Input.CompanyContactId.IsBlank())
        {
            // Unlike the phone agent, the subject here is the type name alone, empty when TypeId
            // is unknown.
            var TypeName = Types.ById.TryGetValue(Input.TypeId)?.Subject ?? "";

            var PacketLocation = AddressPacketLocations.Parse(TypeName);

            string CityName, Region, PostalCode;
            // City, region and postal code stay empty when CityId matches no cached city.
            CityName = Region = PostalCode = "";
            // The type pattern also fails on a null lookup result, so a missing city falls through
            // to the empty defaults.
            if (Cities.ById.TryGetValue(Input.CityId) is City City)
            {
                CityName = City.Name;
                Region = City.Region;
                PostalCode = City.PostalCode;
            }

            // Country comes straight from the record, not from the city cache.
            yield return new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Status = GetPacketStatus(Input.Status),
                    Id = ID,
                    DisplayOrder = Input.DisplayOrder,
                    Subject = TypeName,
                    Location = PacketLocation,
                    City = CityName,
                    Region = Region,
                    PostalCode = PostalCode,
                    Country = Input.Country,
                    Parent = PolymorphicIds.FromContact(Input.ContactId),
                },
            }
                .WithStreets([
                    Input.Line1,
                    Input.Line2,
                    Input.Line3,
                    Input.Line4,
                    Input.Line5])
                .Create();
        }
    }
}
