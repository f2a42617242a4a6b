namespace System.Linq;

public static class EnumerableExtensions_Batch
{
	/// <summary>
	/// The items in groups of Size, in order, the last group holding the rest, e.g. 2,500 items in
	/// groups of 1,000 give groups of 1,000, 1,000 and 500.
	/// </summary>
	public static IEnumerable<T[]> Batch<T>(this IEnumerable<T> This, int Size) => This.Chunk(Size);
}
