/*
 * Turns each contact-to-website link into a WebAddressPacket for that contact, taking the address
 * text from the cache keyed by WebsiteAddressId.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class ContactWebsiteAddressAgent : Agent<WebsiteAddressToContact, Include_Any>
{
    public required Include_ContactWebAddress Include_WebsiteAddresses { protected get; init; }

    public required WebsiteAddressDataCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(WebsiteAddressToContact Input, QueryExtractorInputContext InputContext)
    {
        // A row yields nothing if the include is disabled or the cache has no entry; the packet id
        // pairs the default relationship text with the link row's id, not the address id.
        if (Include_WebsiteAddresses.IsEnabled())
            if (Cache.ById.TryGetValue(Input.WebsiteAddressId) is { } Value)
                yield return new Frame<WebAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId($"{RawData.DataRelationship("default")}", $"{Input.Id}"),
                        Value = Value.Value,
                        Parent = PolymorphicIds.FromContact($"{Input.ContactId}"),
                    }
                }.CreateIfValid();
    }
}
