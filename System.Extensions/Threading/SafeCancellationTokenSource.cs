namespace System.Threading;

/// <summary>
/// A cancellation source that may be used after it is disposed: its token stays readable and
/// cancelling does nothing. Disposing it cancels its token, so work that waits on the token ends.
/// </summary>
public sealed class SafeCancellationTokenSource : ICancellationTokenSource, IDisposable
{
	private readonly CancellationTokenSource Source;
	private int Disposed;

	public SafeCancellationTokenSource() : this(new CancellationTokenSource())
	{
	}

	internal SafeCancellationTokenSource(CancellationTokenSource Source)
	{
		this.Source = Source;
		Token = Source.Token;
	}

	public CancellationToken Token { get; }

	public bool IsCancellationRequested => Token.IsCancellationRequested;

	public void Cancel()
	{
		if (Volatile.Read(ref Disposed) == 0)
		{
			try
			{
				Source.Cancel();
			}
			catch (ObjectDisposedException)
			{
			}
		}
	}

	public async Task CancelAsync()
	{
		if (Volatile.Read(ref Disposed) == 0)
		{
			try
			{
				await Source.CancelAsync().ConfigureAwait(false);
			}
			catch (ObjectDisposedException)
			{
			}
		}
	}

	/// <summary>
	/// Cancels the token once the delay has passed; does nothing once disposed.
	/// </summary>
	public void CancelAfter(TimeSpan Delay)
	{
		if (Volatile.Read(ref Disposed) == 0)
		{
			try
			{
				Source.CancelAfter(Delay);
			}
			catch (ObjectDisposedException)
			{
			}
		}
	}

	public void Dispose()
	{
		Cancel();
		if (Interlocked.Exchange(ref Disposed, 1) == 0)
		{
			Source.Dispose();
		}
	}
}
