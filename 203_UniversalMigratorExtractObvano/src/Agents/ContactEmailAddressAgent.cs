/*
 * Converts each contact email-address record from the injected cache into one email-address packet
 * linked to its parent contact, when the email include switch is on. Unlike the billing agent, it
 * derives the location by parsing the record's name. It marks the default address as primary and
 * sets no status or timestamps.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Obvano.Agents
{
  using ContactEmailAddressCache = UniversalMigrator.Common.Obvano.Caching.ContactEmailAddressApiQuery;

  internal class ContactEmailAddressAgent
    : Agent<ContactEmailAddressJson, Include_Any>
  {
    required public Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactEmailAddressJson Input, QueryExtractorInputContext InputContext)
    {
      // ClientId is the parent contact's id, and null becomes empty.
      string id = Input.ClientId ?? string.Empty;
      string parentTable = MigrationDbContextTables.ContactPacket;
      // The id is built the same way as in the billing agent, from the contact id and the record
      // id.
      string aggregateId = Frame.AggregateId(id, Input.Id ?? string.Empty);

      if (Include_ContactEmailAddress.IsEnabled())
      {
        string addressSubject = Input.sName ?? string.Empty;
        // The same name text is kept as Subject and also parsed into a location; how an
        // unrecognised name maps is up to AddressPacketLocations.Parse.
        AddressPacketLocation addressLocation = AddressPacketLocations.Parse(addressSubject);

        Frame<EmailAddressPacket>? frame = new()
        {
          Original = new EmailAddressPacket
          {
            Id = aggregateId,
            Subject = addressSubject,
            Location = addressLocation,
            IsPrimary = Input.IsDefault,
            Value = Input.sEmail ?? string.Empty,
            Parent = PolymorphicIds.From(id, parentTable)
          },
          Source =
          {
            Content = Serialize(Input)
          }
        };

        Frame<EmailAddressPacket> frameOk = frame.CreateIfValid();

        yield return frameOk;
      }

    }

    required public ContactEmailAddressCache Cache { protected get; init; }
    /// <summary>
    /// The cache itself is the returned sequence, and Token is not used.
    /// </summary>
    protected override IAsyncEnumerable<ContactEmailAddressJson> GetItemsAsync(CancellationToken Token)
    {
      IAsyncEnumerable<ContactEmailAddressJson> result = Cache;

      return result;
    }
  }
}
