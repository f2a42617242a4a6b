using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// An operation whose result value is cached
/// </summary>
/// <typeparam name="TValue">The operation result value type</typeparam>
public class CachedOperation<TValue> : DisplayClass, ICachedOperation
    where TValue : class
{
		/// <summary>
		/// The keyed operation that stores the cached value
		/// </summary>
		protected CachedOperation<string, TValue> ActualOperation { get; }

		/// <summary>
		/// An operation whose result value is cached
		/// </summary>
		/// <param name="Creator">A function to create the operation value if it cannot be cached</param>
		public CachedOperation(Func<Task<TValue>> Creator)
		{
			// Every call uses the same empty key, so this wrapper holds at most one cached value
			// and one per-key lock.
			ActualOperation = new CachedOperation<string, TValue>(x => Creator(), StringComparer.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Clears the cache
		/// </summary>
		public Task ClearCacheAsync()
		{
			return ActualOperation.ClearCacheAsync();
		}

		/// <summary>
		/// Gets the operation value
		/// </summary>
		/// <param name="Access">Determines how to access the value (from cache etc.)</param>
		/// <param name="WebLock">Determines whether to lock local synchronization code if web code must be executed, which can avoid multiple actual web requests</param>
		public Task<TValue> InvokeAsync(CacheAccess? Access = null, LockPreference? WebLock = null)
		{
			return ActualOperation.InvokeAsync(string.Empty, Access, WebLock);
		}

		/// <summary>
		/// Tries to get the operation value
		/// </summary>
		/// <param name="Access">Determines how to access the value (from cache etc.)</param>
		/// <param name="WebLock">Determines whether to lock local synchronization code if web code must be executed, which can avoid multiple actual web requests</param>
		public Task<TValue> TryInvokeAsync(CacheAccess? Access = null, LockPreference? WebLock = null)
		{
			return ActualOperation.TryInvokeAsync(string.Empty, Access, WebLock);
		}
}

/// <summary>
/// An operation whose result value is cached
/// </summary>
/// <typeparam name="TKey">The operation request key type</typeparam>
/// <typeparam name="TValue">The operation result value type</typeparam>
public class CachedOperation<TKey, TValue> : DisplayClass, ICachedOperation
{
		/// <summary>
		/// The cache where operation values are stored, per key
		/// </summary>
		ConcurrentDictionary<TKey, TValue> Cache { get; }

		/// <summary>
		/// A lock to synchronize access to the cache
		/// </summary>
		AsyncLock Lock { get; } = new AsyncLock();

		/// <summary>
		/// A pool of locks to synchronize access to the creators per key value
		/// </summary>
		AsyncLockPool<TKey> LockPool { get; }

		/// <summary>
		/// A function to create a cached value if there was no cached result
		/// </summary>
		protected Func<TKey, Task<TValue>> Creator { get; }

		/// <summary>
		/// An operation whose result value is cached
		/// </summary>
		/// <param name="Creator">A function to create the operation value if it cannot be cached</param>
		/// <param name="KeyComparer">An equality comparer for key value instances</param>
		public CachedOperation(Func<TKey, Task<TValue>> Creator, IEqualityComparer<TKey> KeyComparer = null)
		{
			this.Creator = Creator;
			Cache = new ConcurrentDictionary<TKey, TValue>(KeyComparer);
			LockPool = new AsyncLockPool<TKey>(KeyComparer);
		}

		/// <summary>
		/// Clears the cache
		/// </summary>
		public async Task ClearCacheAsync()
		{
			// Takes the cache-wide lock, not the per-key pool, so clearing does not wait for
			// creators in progress; a creator finishing after the clear still stores its value.
			using (await Lock.LockAsync().DefaultAwait())
			{
				Cache.Clear();
			}
		}

		/// <summary>
		/// Gets the operation value for the specified key
		/// </summary>
		/// <param name="Key">The key whose value to get</param>
		/// <param name="Access">Determines how to access the value (from cache etc.)</param>
		/// <param name="WebLock">Determines whether to lock local synchronization code if web code must be executed, which can avoid multiple actual web requests using the same cache key</param>
		public async Task<TValue> InvokeAsync(TKey Key, CacheAccess? Access = null, LockPreference? WebLock = null)
		{
			var Ret = await TryInvokeAsync(Key, Access, WebLock).DefaultAwait();
			// Both a missing value and a value cached as null end up here.
			if (Ret == null)
				throw new KeyNotFoundException("Unable to obtain operation. Please check availability of required cache or web access.");
			return Ret;
		}

		/// <summary>
		/// Tries to get the operation value for the specified key
		/// </summary>
		/// <param name="Key">The key whose value to get</param>
		/// <param name="Access">Determines how to access the value (from cache etc.)</param>
		/// <param name="WebLock">Determines whether to lock local synchronization code if web code must be executed, which can avoid multiple actual web requests using the same cache key</param>
		public async Task<TValue> TryInvokeAsync(TKey Key, CacheAccess? Access = null, LockPreference? WebLock = null)
		{
			// Without an explicit access mode the cache is tried first and the web second; a mode
			// with neither flag returns default without touching either.
			var MyAccess = Access ?? CacheAccess.CacheThenWeb;
			var x = WebLock ?? LockPreference.Lock;

			TValue ret = default;

			var ValueFound = false;

			// A value found here is returned without taking any lock, so cache hits never wait on
			// a running creator.
			if (!ValueFound && MyAccess.HasFlag(CacheAccess.Cache))
				if (Cache.TryGetValue(Key, out ret))
					ValueFound = true;

			if (!ValueFound && MyAccess.HasFlag(CacheAccess.Web))
			{
				IDisposable Unlock = null;
				// With LockPreference.None (or any value other than Lock), Unlock stays null and
				// the using block disposes nothing, so concurrent callers for the same key may
				// each run Creator.
				if (x == LockPreference.Lock)
					Unlock = await LockPool.LockAsync(Key).DefaultAwait();

				using (Unlock)
				{
					// Re-checks the cache after taking the per-key lock, so a caller that waited
					// while another caller created the value reuses it instead of sending a second
					// request.
					if (!ValueFound && MyAccess.HasFlag(CacheAccess.Cache))
						if (Cache.TryGetValue(Key, out ret))
							ValueFound = true;

					if (!ValueFound && MyAccess.HasFlag(CacheAccess.Web))
					{
						// A null result from Creator is still stored, so later cache reads for
						// this key find null and return it without calling Creator again;
						// InvokeAsync then throws on it.
						ret = await Creator(Key).DefaultAwait();
						// Overwrites whatever another unlocked caller may have stored for the same
						// key, so the last finished request wins.
						Cache[Key] = ret;
						ValueFound = true;
					}
				}
			}

			return ret;
		}
}
