/*
 * Caches PipelineJson records with no property cache. It overrides GetFilter so that each list
 * request carries a type filter set to the deal object type.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class DealPipelineDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.PipelineJson, global::UniversalMigrator.Common.HubSpot.Caching.EmptyPropertyCache> {
        protected override global::UniversalMigrator.Connectivity.HubSpot.FilterRequestJson? GetFilter() => new global::UniversalMigrator.Connectivity.HubSpot.TypeFilterRequestJson() { Type = global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Deal };
    }
}
