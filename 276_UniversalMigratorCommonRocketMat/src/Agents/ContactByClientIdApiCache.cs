/*
 * Re-indexes the contacts already loaded by ContactSummaryApiCache by their client id, without a
 * further API call.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class ContactByClientIdApiCache : DictionaryApiCache<long, ContactJson>
{
    public required ContactSummaryApiCache Cache { protected get; init; }

    /// <summary>
    /// The 0 fallback is not reached for these values, since GetValuesAsync keeps only contacts
    /// that have a ClientId.
    /// </summary>
    protected override long GetId(ContactJson Input)
    {
        return Input.ClientId ?? 0;
    }

    protected override IAsyncEnumerable<ContactJson> GetValuesAsync()
    {
        return Cache.SafeValues.Where(x => x.ClientId.HasValue).ToAsyncEnumerable();
    }
}
