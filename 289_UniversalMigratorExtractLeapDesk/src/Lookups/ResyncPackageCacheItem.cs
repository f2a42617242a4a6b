/*
 * Base for values derived from the shared resync package cache.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal abstract class ResyncPackageCacheItem<T> : AsyncValue<T>
where T : class
{
    public required ResyncPackageCache ResyncPackage { protected get; init; }
}
