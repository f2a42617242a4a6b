/*
 * Base class for cached endpoints. It supplies invariant-culture, case-insensitive comparers for
 * cabinet, repository and email cache keys.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public class EndpointCached : DisplayClass
{
   protected StringComparer CabinetCacheKey() => StringComparer.InvariantCultureIgnoreCase;
   protected StringComparer RepositoryCacheKey() => StringComparer.InvariantCultureIgnoreCase;
   protected StringComparer EmailCacheKey() => StringComparer.InvariantCultureIgnoreCase;
}
