/*
 * Indexes association definitions by label and fills itself by enumerating the required definition
 * cache. Labels are compared case-insensitively in the invariant culture, so labels that differ
 * only in case share one key.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class AssociationDefinitionCache_ByLabel<TDefinitionCache> : global::System.Threading.Tasks.AsyncLookup<string, global::UniversalMigrator.Connectivity.HubSpot.AssociationDefinitionJson> where TDefinitionCache : global::UniversalMigrator.Common.HubSpot.Caching.AssociationDefinitionCache {
        public required TDefinitionCache Cache { protected get; init; }
        /// <summary>
        /// For example, Primary and primary look up the same definition.
        /// </summary>
        protected override global::System.Collections.Generic.IEqualityComparer<string> GetIdsComparer() => global::System.StringComparer.InvariantCultureIgnoreCase;
        protected override string GetId(global::UniversalMigrator.Connectivity.HubSpot.AssociationDefinitionJson Input) => Input.Label;
        protected override global::System.Collections.Generic.IAsyncEnumerable<global::UniversalMigrator.Connectivity.HubSpot.AssociationDefinitionJson> GetValuesAsync() => Cache;
    }
}
