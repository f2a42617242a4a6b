/*
 * Caches contacts keyed by long id. The API contact list is passed through
 * Filter_Ids.ApplyFilterAsync before InitializeAsync, so only contacts that filter lets through
 * are cached.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class ContactSummaryApiCache : DictionaryApiCache<long, ContactJson>
{
    public required Filter_Ids<ContactPacket, long> Filter_Ids { protected get; init; }

    protected override IAsyncEnumerable<ContactJson> GetValuesAsync()
    {
        return InitializeAsync(x => Filter_Ids.ApplyFilterAsync(x.Contact.ListAsync()));
    }
}
