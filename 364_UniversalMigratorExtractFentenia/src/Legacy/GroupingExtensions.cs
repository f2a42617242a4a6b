namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

/// <summary>
/// Lets a loop take a group apart into its key and its items.
/// </summary>
internal static class GroupingExtensions
{
	public static void Deconstruct<TKey, TElement>(this IGrouping<TKey, TElement> This, out TKey Key, out IEnumerable<TElement> Values)
	{
		Key = This.Key;
		Values = This;
	}
}
