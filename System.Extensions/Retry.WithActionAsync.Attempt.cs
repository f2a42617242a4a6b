namespace System;

public static partial class Retry
{
	/// <summary>
	/// As WithActionAsync, with the action told which attempt it is (0 for the first, 1 for the
	/// first retry, …), e.g. to try another value on each attempt.
	/// </summary>
	public static RetryActionAsync<T> WithActionAsync<T>(Func<int, CancellationToken, Task<T>> Action)
	{
		var Attempt = -1;
		return new(Token => Action(Interlocked.Increment(ref Attempt), Token), DefaultDelays);
	}
}
