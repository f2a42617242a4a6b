namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <inheritdoc cref="ConvertAsync{TInput, TOutput}(IAsyncEnumerable{TInput}, Func{TInput, Task{TOutput}}, Func{int}?)"/>
	/// <remarks>
	/// The concurrency is asked again before every conversion, so it needs no interval of its own:
	/// Evaluate_Concurrency is taken for callers that give one to every concurrent reader.
	/// </remarks>
	public static IAsyncEnumerable<TOutput> ConvertAsync<TInput, TOutput>(this IAsyncEnumerable<TInput> This, Func<TInput, Task<TOutput>> Convert, Func<int>? Proposed_Concurrency, Func<TimeSpan>? Evaluate_Concurrency) => This.ConvertAsync(Convert, Proposed_Concurrency);
}
