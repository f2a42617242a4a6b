/*
 * Flattens a filter into a sequence: the filter itself, then one level of an aggregate's children.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public static class FilterRequestExtensions
{
	public static IEnumerable<FilterRequest> List
	(
		this FilterRequest This
	)
	{
		if (This is not null) {
			yield return This;
		}
		if (This is AggregateFilterRequest Items) {
			foreach (var Current in
			Items.Filters.EmptyIfNull()) {
				yield return Current;
			}
		}
	}
}
