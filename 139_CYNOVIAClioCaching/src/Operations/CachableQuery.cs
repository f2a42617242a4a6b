/*
 * Holds a filter expression, a cache key and a caching preference as an immutable record and
 * exposes them through ICachableQuery; WithoutCaching copies a query with caching disabled and its
 * key cleared.
 */
using System;
using System.Linq.Expressions;
using CYNOVIA.Clio.Entities.Storage;
namespace CYNOVIA.Clio.Caching.Operations;

public record CachableQuery<TStorage> : ICachableQuery<TStorage>
{
	public required Expression<Func<TStorage, Boolean>> Expression { get; init; }
	public required String? CacheKey { get; init; }
	public CachingPreference CachingPreference { get; init; }

	String? ICachableQuery<TStorage>.GetCacheKey()
		=> CacheKey;

	CachingPreference ICachableQuery<TStorage>.GetCachingPreference()
		=> CachingPreference;

	Expression<Func<TStorage, bool>> ICachableQuery<TStorage>.GetExpression()
		=> Expression;
}

public static class CachableQueryExtensions
{
	/// <summary>
	/// Uses a with-expression, so the original query keeps its own key and preference.
	/// </summary>
	public static CachableQuery<TStorage> WithoutCaching<TStorage>(this CachableQuery<TStorage> This) =>
		This with { CachingPreference = CachingPreference.Disabled, CacheKey = null };
}
