using System.Collections.Immutable;


namespace System.Net.Http;

/// <summary>
/// Retry on failure.
/// </summary>
public record RetryHttpMessageSenderArgs<TInput, TOutput> : DelegatingHttpMessageSenderArgs<TInput, TOutput>
{
	/// <summary>
	/// Attempt time intervals.
	/// </summary>
	public ImmutableArray<TimeSpan>? Attempts { get; init; }
}
