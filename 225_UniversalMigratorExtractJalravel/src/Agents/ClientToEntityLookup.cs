/*
 * Pairs each cached client with every Entity found by a many-to-many link search on the client's
 * EntityGroupId, and streams the resulting (clientId, entityId) tuples to the AsyncLookup base.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class ClientToEntityLookup : AsyncLookup<long, long, (long clientId, long entityId)>
{
    public required ClientCache Clients { protected get; init; }
    public required ManyToManySearch Search { protected get; init; }

    protected override async IAsyncEnumerable<(long clientId, long entityId)> GetValuesAsync()
    {
        foreach (var client in Clients.Values)
        {
            var clientId = client.Id;

            // If a client's group has no links, that client contributes no pairs.
            foreach (var link in Search
                .ByLink(client.EntityGroupId)
                .WithSqlClassModel<Entity>())
            {
                yield return (clientId, link.Child.Id);
            }
        }
    }
}
