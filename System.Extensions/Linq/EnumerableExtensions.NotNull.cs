namespace System.Linq;

public static class EnumerableExtensions_NotNull
{
	/// <summary>
	/// The elements that are not null; a null sequence gives none.
	/// </summary>
	public static IEnumerable<T> NotNull<T>(this IEnumerable<T?>? This) where T : class
		=> This.EmptyIfNull().OfType<T>();

	/// <summary>
	/// The values that are not null; a null sequence gives none. The values keep their nullable type,
	/// so that <c>Max()</c> of none gives null.
	/// </summary>
	public static IEnumerable<T?> NotNull<T>(this IEnumerable<T?>? This) where T : struct
		=> This.EmptyIfNull().Where(x => x.HasValue);
}
