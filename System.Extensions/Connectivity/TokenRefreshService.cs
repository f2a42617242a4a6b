namespace UniversalMigrator.Connectivity;

/// <summary>
/// Keeps a client's token current. Once started, it renews the token in the background
/// (<see cref="GetNewTokenAsync"/>) when the token's refresh date comes (<see cref="GetRefreshDate"/>)
/// or the token reaches the maximum age (<see cref="GetMaxAge"/>), whichever is first, and at most
/// once a minute. <see cref="GetTokenAsync"/> lends the current token: a renewal waits until every
/// lent token is given back (disposed), and lending waits while a renewal runs. A renewal that fails
/// or gives null keeps the old token. Not started, the token is never renewed.
/// </summary>
public abstract class TokenRefreshService<TClient, TToken>
{
	private static readonly TimeSpan MinInterval = TimeSpans.OneMinute;

	private readonly TClient Client;
	private readonly SemaphoreSlim Renewal = new(1, 1);
	private readonly Lock Sync = new();
	private int Leases;
	private TaskCompletionSource? LeasesReturned;
	private DateTimeOffset ObtainedAt = DateTimeOffset.Now;
	private int Started;
	private volatile TokenHolder Current;

	protected TokenRefreshService(TClient Client, TToken Token)
	{
		this.Client = Client;
		Current = new(Token);
	}

	/// <summary>The token as it stands now, without a lease.</summary>
	public TToken CurrentValue => Current.Value;

	/// <summary>The age at which a token is renewed whatever its refresh date; by default none.</summary>
	protected virtual TimeSpan GetMaxAge() => TimeSpan.MaxValue;

	/// <summary>When the token is due for renewal.</summary>
	protected abstract DateTimeOffset GetRefreshDate(TToken Token);

	protected abstract Task<TToken> GetNewTokenAsync(TClient Client, TToken OldToken, CancellationToken Token);

	public void StartIf(bool Condition)
	{
		if (Condition)
		{
			Start();
		}
	}

	/// <summary>Starts the background renewal; a second call does nothing.</summary>
	public void Start()
	{
		if (Interlocked.Exchange(ref Started, 1) == 0)
		{
			_ = Task.Run(RenewLoopAsync);
		}
	}

	/// <summary>Lends the current token; dispose the result once the token has been used.</summary>
	public async Task<DisposableValue<TToken>> GetTokenAsync(CancellationToken Token = default)
	{
		await Renewal.WaitAsync(Token).ConfigureAwait(false);
		try
		{
			lock (Sync)
			{
				Leases++;
			}

			return new(CurrentValue, new Lease(this));
		}
		finally
		{
			Renewal.Release();
		}
	}

	private void ReturnLease()
	{
		lock (Sync)
		{
			if (--Leases == 0)
			{
				LeasesReturned?.TrySetResult();
			}
		}
	}

	private DateTimeOffset GetNextRenewal()
	{
		var MaxAge = GetMaxAge();
		var ByAge = MaxAge >= DateTimeOffset.MaxValue - ObtainedAt ? DateTimeOffset.MaxValue : ObtainedAt + MaxAge;
		var ByDate = GetRefreshDate(CurrentValue);
		return ByDate < ByAge ? ByDate : ByAge;
	}

	private async Task RenewLoopAsync()
	{
		while (true)
		{
			try
			{
				// Waits a day at most at a time, as long delays are not allowed.
				var Delay = GetNextRenewal() - DateTimeOffset.Now;
				if (Delay > TimeSpan.Zero)
				{
					await (Delay < TimeSpans.OneDay ? Delay : TimeSpans.OneDay).DelayAsync().ConfigureAwait(false);
					continue;
				}

				await RenewAsync().ConfigureAwait(false);
			}
			catch (Exception Error)
			{
				_ = Error.Ignore();
			}

			await MinInterval.DelayAsync().ConfigureAwait(false);
		}
	}

	private async Task RenewAsync()
	{
		await Renewal.WaitAsync().ConfigureAwait(false);
		try
		{
			Task Returned;
			lock (Sync)
			{
				Returned = Leases == 0 ? Task.CompletedTask : (LeasesReturned = new(TaskCreationOptions.RunContinuationsAsynchronously)).Task;
			}

			await Returned.ConfigureAwait(false);

			if (await GetNewTokenAsync(Client, CurrentValue, CancellationToken.None).ConfigureAwait(false) is { } NewToken)
			{
				Current = new(NewToken);
			}

			ObtainedAt = DateTimeOffset.Now;
		}
		finally
		{
			lock (Sync)
			{
				LeasesReturned = null;
			}

			Renewal.Release();
		}
	}

	private sealed record TokenHolder(TToken Value);

	private sealed class Lease(TokenRefreshService<TClient, TToken> Service) : IDisposable
	{
		private int Returned;

		public void Dispose()
		{
			if (Interlocked.Exchange(ref Returned, 1) == 0)
			{
				Service.ReturnLease();
			}
		}
	}
}
