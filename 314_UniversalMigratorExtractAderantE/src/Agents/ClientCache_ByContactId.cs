/*
 * Indexes ClientCache entries by their nullable Contact_Id, reading them from the cache's Values
 * turned into an async sequence.
 */
namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ClientCache_ByContactId : AsyncLookup<long?, Legacy.Client>
{
    public required ClientCache Clients { protected get; init; }

    protected override long? GetId(Legacy.Client Input)
        => Input.Contact_Id;

    protected override IAsyncEnumerable<Legacy.Client> GetValuesAsync()
        => Clients.Values.ToAsyncEnumerable();
}
