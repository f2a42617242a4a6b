namespace System;

public static partial class Retry
{
	/// <summary>
	/// An action with a result to run with retries, as <see cref="WithActionAsync{T}(Func{Task{T}})"/>
	/// for an action that does not wait.
	/// </summary>
	public static RetryAction<T> WithAction<T>(Func<T> Action) => new(_ => Action(), DefaultDelays);
}

/// <summary>
/// An action with a result and the waits before each retry; <see cref="Invoke"/> runs it.
/// </summary>
public sealed class RetryAction<T>(Func<CancellationToken, T> Action, ImmutableArray<TimeSpan> Delays)
{
	/// <summary>
	/// The same action run once, without retries.
	/// </summary>
	public RetryAction<T> TryOnce() => new(Action, Retry.FailureImmediately);

	/// <summary>
	/// The same action and retries, but once the retries are used up the result is the default
	/// (null) instead of the last exception. Cancellation is still thrown.
	/// </summary>
	public RetryAction<T?> DefaultIsNull()
		=> new(Token =>
		{
			try
			{
				return Invoke(Token);
			}
			catch (Exception Exception) when (Exception is not OperationCanceledException)
			{
				return default;
			}
		}, Retry.FailureImmediately);

	/// <summary>
	/// The same action, whose failure gives <paramref name="Default"/> instead of the exception, so a
	/// failed attempt is not retried. Cancellation is still thrown.
	/// </summary>
	public RetryAction<T> DefaultIs(T Default)
		=> new(Token =>
		{
			try
			{
				return Action(Token);
			}
			catch (Exception Exception) when (Exception is not OperationCanceledException)
			{
				return Default;
			}
		}, Delays);

	/// <summary>
	/// The same action run at most <paramref name="Count"/> times, without waiting between the
	/// attempts.
	/// </summary>
	public RetryAction<T> Try(int Count) => new(Action, [.. Enumerable.Repeat(TimeSpan.Zero, Math.Max(Count - 1, 0))]);

	/// <summary>
	/// Runs the action until it returns, at most once more than there are delays, and gives its
	/// result; once the delays are used up the last exception is thrown. Cancellation ends the
	/// waits and is not retried.
	/// </summary>
	public T Invoke(CancellationToken Token)
	{
		for (var Attempt = 0; ; Attempt++)
		{
			Token.ThrowIfCancellationRequested();
			try
			{
				return Action(Token);
			}
			catch (Exception Exception) when (Attempt < Delays.Length && Exception is not OperationCanceledException)
			{
				if (Token.WaitHandle.WaitOne(Delays[Attempt]))
				{
					Token.ThrowIfCancellationRequested();
				}
			}
		}
	}
}
