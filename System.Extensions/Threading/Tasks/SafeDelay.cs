namespace System.Threading.Tasks;

/// <summary>
/// Delays that end quietly when cancelled instead of throwing.
/// </summary>
public static class SafeDelay
{
	/// <summary>
	/// Waits for the delay, or until the token is cancelled, whichever comes first; it never throws
	/// OperationCanceledException. A negative delay other than infinite waits not at all.
	/// </summary>
	public static async Task DelayAsync(this TimeSpan Delay, CancellationToken ct = default)
	{
		if (Delay < TimeSpan.Zero && Delay != Timeout.InfiniteTimeSpan)
		{
			Delay = TimeSpan.Zero;
		}

		try
		{
			await Task.Delay(Delay, ct).ConfigureAwait(false);
		}
		catch (OperationCanceledException)
		{
		}
	}

	/// <inheritdoc cref="DelayAsync(TimeSpan, CancellationToken)"/>
	public static Task DelayAsync(int Milliseconds, CancellationToken ct = default) => DelayAsync(TimeSpan.FromMilliseconds(Milliseconds), ct);
}
