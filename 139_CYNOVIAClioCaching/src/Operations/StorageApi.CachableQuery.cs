using System.Linq.Expressions;

namespace CYNOVIA.Clio.Caching.Operations;

/// <summary>
/// Provides context execute cached data from a <see cref="DbContext"/> Table via
/// an <see cref="IQueryable"/> call.
/// </summary>
public interface ICachableQuery<TStorage>
{
    /// <returns>A unique key for caching query results.</returns>
    public string GetCacheKey();

    /// <summary>
    /// Indicates whether this query is eligible for caching based on the specified
    /// caching preference and any additional criteria implemented by the derived
    /// class.
    /// </summary>
    /// <returns>A value from the <see cref="CachingPreference"/> enum.</returns>
    public CachingPreference GetCachingPreference();

    /// <summary>Executes a <see cref="Where"/> expression</summary>
    public Expression<Func<TStorage, bool>> GetExpression();
}
