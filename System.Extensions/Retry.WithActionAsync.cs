namespace System;

public static partial class Retry
{
	/// <summary>
	/// An action to run with retries: on an exception it waits the next of
	/// <see cref="DefaultDelays"/> and runs again; once the delays are used up the last exception
	/// is thrown.
	/// </summary>
	public static RetryActionAsync WithActionAsync(Func<Task> Action) => new(Action, DefaultDelays);
}

/// <summary>
/// An action and the waits before each retry; <see cref="InvokeAsync"/> runs it.
/// </summary>
public sealed class RetryActionAsync(Func<Task> Action, ImmutableArray<TimeSpan> Delays)
{
	/// <summary>
	/// The same action with other waits before each retry, e.g. none to run it once.
	/// </summary>
	public RetryActionAsync WithDelays(ImmutableArray<TimeSpan> Delays) => new(Action, Delays);

	/// <summary>
	/// Runs the action, at most once more than there are delays. Cancellation ends the waits and
	/// is not retried.
	/// </summary>
	public async Task InvokeAsync(CancellationToken Token = default)
	{
		for (var Attempt = 0; ; Attempt++)
		{
			Token.ThrowIfCancellationRequested();
			try
			{
				await Action().ConfigureAwait(false);
				return;
			}
			catch (Exception Exception) when (Attempt < Delays.Length && Exception is not OperationCanceledException)
			{
				await Task.Delay(Delays[Attempt], Token).ConfigureAwait(false);
			}
		}
	}
}
