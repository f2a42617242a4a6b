namespace System.Linq;

public static class EnumerableExtensions_AsNullable
{
	/// <summary>
	/// The same values as nullable ones, e.g. so FirstOrDefault gives null rather than 0 for none.
	/// </summary>
	public static IEnumerable<T?> AsNullable<T>(this IEnumerable<T> This) where T : struct => This.Select(x => (T?)x);
}
