namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// A request body that the service takes as a list of forms: the items, sent as a JSON array.
/// </summary>
public sealed class ListForm<T> : List<T>
{
	public ListForm(params IEnumerable<T> Items) : base(Items)
	{
	}
}
