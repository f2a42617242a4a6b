/*
 * Indexes cards from the matter-card-person lookup by Guid; a null lookup, or a null at any level
 * above the cards, gives no entries.
 */
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class CardCache : AsyncDictionary<string, Card>
{
    public required MatterCardPersonCache Cache { protected get; init; }
    protected override string GetId(Card Input)
        => Input.Guid.Coalesce();
    protected override IAsyncEnumerable<Card> GetValuesAsync()
        => (Cache.Value?.Cards?.Values?.Values).EmptyIfNull().ToAsyncEnumerable();
}
