namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Maps each item and drops the null results, keeping the order of the rest.
	/// </summary>
	public static IEnumerable<TResult> SelectNonNull<T, TResult>(this IEnumerable<T> This, Func<T, TResult?> Selector) where TResult : class => This.Select(Selector).WhereIsNotNull();
}
