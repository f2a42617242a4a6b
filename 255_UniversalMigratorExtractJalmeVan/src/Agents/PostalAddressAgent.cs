/*
 * Converts each legacy postal address record into one postal address packet when the contact
 * postal address option is on. The packet is attached to the record's contact, and the raw record
 * is serialized as its source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents
{
  internal class PostalAddressAgent : Agent<
    Legacy.PostalAddress,
    UniversalMigrator.Agents.Include_Any
  >
  {
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required CityCache Cities { protected get; init; }
    public required CountyCache Counties { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
      Legacy.PostalAddress Input,
      QueryExtractorInputContext InputContext
    )
    {
      string id = GetPostalAddressId(Input.Id);

      if (Include_ContactPostalAddress.IsEnabled())
      {
        // Both caches are passed so that city, region and county all come from one call, using the
        // record's state, city id and county id.
        GetPostalInformation(Cities, Counties, Input.State, Input.City_Id, Input.County_Id, out var city, out var region, out var county);

        // Original sets no street field; both street lines are added through WithStreets before
        // Create.
        yield return new Frame<PostalAddressPacket>
        {
          Original =
          {
            Id = id,
            City = city,
            Region = region,
            PostalCode = Input.PostalCode,
            County = county,
            Parent = PolymorphicIds.FromContact(GetContactId(Input.Contact_Id)),
          },
          Source =
          {
            Content = SerializeToString(Input.Raw_Content),
          }
        }.WithStreets(new [] { Input.Street_1, Input.Street_2 }).Create();
      }
    }
  }
}
