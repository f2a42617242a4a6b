namespace System;

public static partial class Retry
{
	/// <summary>
	/// An action with a result to run with retries, as <see cref="WithActionAsync(Func{Task})"/>;
	/// each run is given the token passed to <see cref="RetryActionAsync{T}.InvokeAsync"/>.
	/// </summary>
	public static RetryActionAsync<T> WithActionAsync<T>(this Func<CancellationToken, Task<T>> Action) => new(Action, DefaultDelays);

	/// <summary>
	/// As <see cref="WithActionAsync{T}(Func{CancellationToken, Task{T}})"/> for an action that takes no token.
	/// </summary>
	public static RetryActionAsync<T> WithActionAsync<T>(Func<Task<T>> Action) => new(_ => Action(), DefaultDelays);
}

/// <summary>
/// An action with a result and the waits before each retry; <see cref="InvokeAsync"/> runs it.
/// </summary>
public sealed class RetryActionAsync<T>(Func<CancellationToken, Task<T>> Action, ImmutableArray<TimeSpan> Delays)
{
	/// <summary>
	/// The same action run up to Attempts times (at least once): e.g. 3 runs it once and retries
	/// twice, waiting the delays in turn, the last one again where they run out.
	/// </summary>
	public RetryActionAsync<T> Try(int Attempts)
		=> new(Action, [.. Enumerable.Range(0, Math.Max(0, Attempts - 1)).Select(x => Delays.IsEmpty ? TimeSpan.Zero : Delays[Math.Min(x, Delays.Length - 1)])]);

	/// <summary>
	/// Runs the action until it returns, at most once more than there are delays, and gives its
	/// result; once the delays are used up the last exception is thrown. Cancellation ends the
	/// waits and is not retried.
	/// </summary>
	public async Task<T> InvokeAsync(CancellationToken Token = default)
	{
		for (var Attempt = 0; ; Attempt++)
		{
			Token.ThrowIfCancellationRequested();
			try
			{
				return await Action(Token).ConfigureAwait(false);
			}
			catch (Exception Exception) when (Attempt < Delays.Length && Exception is not OperationCanceledException)
			{
				await Task.Delay(Delays[Attempt], Token).ConfigureAwait(false);
			}
		}
	}
}
