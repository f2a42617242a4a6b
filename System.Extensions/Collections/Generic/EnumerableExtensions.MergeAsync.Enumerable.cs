namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Merges a list of sequences like the overload for a sequence of sequences.
	/// </summary>
	public static IAsyncEnumerable<T> MergeAsync<T>(this IEnumerable<IAsyncEnumerable<T>> This, Func<int>? Proposed_Concurrency = null, Func<TimeSpan>? Evaluate_Concurrency = null)
		=> This.ToAsyncEnumerable().MergeAsync(Proposed_Concurrency, Evaluate_Concurrency);
}
