/*
 * Combines several priority providers: it asks each in Items order and returns the first non-null
 * priority, or null when none gives one.
 */
using System.Collections.Immutable;

namespace Framework;

public class PriorityAggregator<T>(IEnumerable<PriorityProvider<T>> Providers, IPriorityProvider? PriorityProvider = null) : Aggregator<PriorityProvider<T>>(Providers, PriorityProvider), IPriorityProvider
{
    public long? GetPriority(Extension Instance) =>
        Items
            .Select(x => x.GetPriority(Instance))
            .WhereIsNotNull()
            .Cast<long?>()
            .FirstOrDefault()
            ;
}
