namespace System.Linq;

public static class EnumerableExtensions_Enumerate
{
	/// <summary>
	/// Each element with its zero-based position: <c>foreach (var (Index, Item) in Items.Enumerate())</c>.
	/// </summary>
	public static IEnumerable<(int Index, T Item)> Enumerate<T>(this IEnumerable<T>? This)
		=> This.EmptyIfNull().Select((Item, Index) => (Index, Item));
}
