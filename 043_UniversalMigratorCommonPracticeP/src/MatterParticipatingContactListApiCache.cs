/*
 * Collects participating contacts for every matter held in the required MatterListApiCache,
 * streaming each matter's contacts from the API in turn.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class MatterParticipatingContactListApiCache : ListApiCache<MatterParticipatingContactListJson>
{
    public required MatterListApiCache Matters { protected get; init; }

    protected override async IAsyncEnumerable<MatterParticipatingContactListJson> GetValuesAsync(ApiClient ApiClient)
    {
        // One contacts listing is requested per matter, keyed by its Guid, and results come out in
        // matter order; with no matters nothing is yielded.
        foreach (MatterListJson Matter in this.Matters.Values)
        {
            await foreach (MatterParticipatingContactListJson Value in ApiClient.MatterParticipatingContacts(Matter.Guid).ListAsync().DefaultAwait())
            {
                yield return Value;
            }
        }
    }

}
