namespace Framework;

/// <summary>
/// Holds a set of items, ordered by the given priority provider when there is one: lower
/// priorities first, items without a priority last, ties in their given order.
/// </summary>
public class Aggregator<T>(IEnumerable<T> Items, IPriorityProvider? PriorityProvider = null)
{
	protected ImmutableArray<T> Items { get; } = PriorityProvider is null
		? [.. Items]
		: [.. Items.OrderBy(x => x is Extension Extension ? PriorityProvider.GetPriority(Extension) ?? long.MaxValue : long.MaxValue)];
}
