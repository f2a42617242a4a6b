using System.Collections.ObjectModel;

namespace System.Linq;

public static class EnumerableExtensions_ToObservableCollection
{
	/// <summary>
	/// A new observable collection holding the items in their order.
	/// </summary>
	public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> This) => new(This);
}
