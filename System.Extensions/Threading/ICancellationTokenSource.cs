namespace System.Threading;

/// <summary>
/// What a holder of a cancellation source may do with it.
/// </summary>
public interface ICancellationTokenSource
{
	CancellationToken Token { get; }

	void Cancel();

	Task CancelAsync();
}
