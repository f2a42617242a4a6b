namespace System.Threading;

/// <summary>
/// One asynchronous lock per key: callers for the same key wait in turn, callers for different
/// keys run side by side. A key's lock lives only while someone holds or waits for it.
/// </summary>
public class AsyncLockPool<TKey> where TKey : notnull
{
	private readonly Dictionary<TKey, Entry> Locks;

	public AsyncLockPool() : this(null)
	{
	}

	/// <summary>
	/// Keys that Comparer holds equal share one lock, e.g. ids that differ only in case.
	/// </summary>
	public AsyncLockPool(IEqualityComparer<TKey>? Comparer)
	{
		Locks = new(Comparer);
	}

	/// <summary>
	/// Waits for the key's lock; disposing the result releases it. A cancelled wait takes no lock.
	/// </summary>
	public async Task<IDisposable> LockAsync(TKey Key, CancellationToken Token = default)
	{
		Entry Lock;
		lock (Locks)
		{
			if (!Locks.TryGetValue(Key, out Lock!))
			{
				Lock = new Entry();
				Locks.Add(Key, Lock);
			}
			Lock.Users++;
		}

		try
		{
			await Lock.Semaphore.WaitAsync(Token).ConfigureAwait(false);
		}
		catch
		{
			Leave(Key, Lock);
			throw;
		}

		return new Releaser(this, Key, Lock);
	}

	private void Leave(TKey Key, Entry Lock)
	{
		lock (Locks)
		{
			if (--Lock.Users == 0)
			{
				Locks.Remove(Key);
			}
		}
	}

	private sealed class Entry
	{
		public SemaphoreSlim Semaphore { get; } = new(1, 1);
		public int Users;
	}

	private sealed class Releaser(AsyncLockPool<TKey> Pool, TKey Key, Entry Lock) : IDisposable
	{
		private int Disposed;

		public void Dispose()
		{
			if (Interlocked.Exchange(ref Disposed, 1) == 0)
			{
				Lock.Semaphore.Release();
				Pool.Leave(Key, Lock);
			}
		}
	}
}
