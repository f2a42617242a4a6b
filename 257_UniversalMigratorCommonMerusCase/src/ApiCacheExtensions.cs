namespace UniversalMigrator.Common.MerusCase.Caching;

/// <summary>
/// <see cref="ApiCacheHelper"/>'s reads of one item or list per cached id, called on the cache.
/// </summary>
internal static class ApiCacheExtensions
{
	public static IAsyncEnumerable<TValue> GetItemsAsync<TParentKey, TParentValue, TValue>(this AsyncDictionary<TParentKey, TParentValue, TParentValue> Cache, Func<TParentKey, Task<TValue?>> SafeGetAsync)
			where TParentKey : notnull
			where TParentValue : class
			where TValue : class =>
		ApiCacheHelper.GetItemsAsync(Cache, SafeGetAsync);

	public static IAsyncEnumerable<TValue> GetItemsAsync<TParentKey, TParentValue, TValue>(this AsyncDictionary<TParentKey, TParentValue, TParentValue> Cache, Func<TParentKey, IAsyncEnumerable<TValue>> SafeGetAsync)
			where TParentKey : notnull
			where TParentValue : class
			where TValue : class =>
		ApiCacheHelper.GetItemsAsync(Cache, SafeGetAsync);
}
