using System.Diagnostics;

namespace System;

public static partial class Retry
{
	/// <summary>
	/// No wait and no retry: the first failure is thrown at once.
	/// </summary>
	public static ImmutableArray<TimeSpan> FailureImmediately { get; } = [];
}

public static partial class RetryActionAsyncExtensions
{
	/// <summary>
	/// The waits before each retry after a failure, e.g. <see cref="Retry.FailureImmediately"/>.
	/// </summary>
	public static RetryActionAsync OnFailure(this RetryActionAsync This, ImmutableArray<TimeSpan> Delays) => This.WithDelays(Delays);

	/// <summary>
	/// In a debug build the action runs once, without retries, so a failure shows at once.
	/// </summary>
	public static RetryActionAsync TryOnceInDebug(this RetryActionAsync This) => Build.IsDebug ? This.WithDelays(Retry.FailureImmediately) : This;
}
