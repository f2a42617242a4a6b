namespace UniversalMigrator.Connectivity;

/// <summary>
/// Keeps a client's server session from idling out: from construction on, calls
/// <see cref="KeepAliveAsync"/> every <see cref="Interval"/>, timed from the end of the last call. A
/// failed call is ignored. The timer holds the service only weakly, so a client that is no longer
/// used is collected and its calls stop.
/// </summary>
public abstract class KeepAliveService<TClient>
{
	protected static TimeSpan Interval { get; } = TimeSpan.FromMinutes(5);

	private readonly TClient Client;
	private readonly Timer Timer;

	protected KeepAliveService(TClient Client)
	{
		this.Client = Client;
		Timer = new(OnTimer, new WeakReference<KeepAliveService<TClient>>(this), Interval, Timeout.InfiniteTimeSpan);
	}

	protected abstract Task KeepAliveAsync(TClient Client);

	private static void OnTimer(object? State)
	{
		if (((WeakReference<KeepAliveService<TClient>>)State!).TryGetTarget(out var This))
		{
			_ = This.TickAsync();
		}
	}

	private async Task TickAsync()
	{
		try
		{
			await KeepAliveAsync(Client).ConfigureAwait(false);
		}
		catch (Exception Caught)
		{
			Caught.Ignore();
		}

		Timer.Change(Interval, Timeout.InfiniteTimeSpan);
	}
}
