/*
 * Fetches association definitions between two object types and keeps them in a dictionary cache.
 * The two types come either from the constructor or from overrides of GetFromType and GetToType.
 * ListValues reads both types, builds a filter with the base limit and lists through the client's
 * association definition endpoint.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public abstract class AssociationDefinitionCache : global::UniversalMigrator.Common.HubSpot.Caching.DictionaryApiCache<global::UniversalMigrator.Connectivity.HubSpot.AssociationDefinitionJson> {
        /// <summary>
        /// With no types given, both types are null. A subclass using this constructor must
        /// override both getters, or listing throws.
        /// </summary>
        protected AssociationDefinitionCache() : this(null, null) {
        }
        protected AssociationDefinitionCache(string? FromType, string? ToType) {
            this.FromType = FromType;
            this.ToType = ToType;
        }
        private string? FromType { get; }
        private string? ToType { get; }
        /// <summary>
        /// Throws ArgumentOutOfRangeException named DefaultFromType when the stored type is blank.
        /// GetToType below does the same with DefaultToType.
        /// </summary>
        protected virtual string GetFromType() {
            string? Value = FromType;
            if (Value.IsBlank()) {
                throw new global::System.ArgumentOutOfRangeException(@"DefaultFromType");
            }
            return Value;
        }
        protected virtual string GetToType() {
            string? Value = ToType;
            if (Value.IsBlank()) {
                throw new global::System.ArgumentOutOfRangeException(@"DefaultToType");
            }
            return Value;
        }
        protected override global::System.Collections.Generic.IAsyncEnumerable<global::UniversalMigrator.Connectivity.HubSpot.AssociationDefinitionJson> ListValues(global::UniversalMigrator.Connectivity.HubSpot.ApiClient ApiClient, global::UniversalMigrator.Connectivity.HubSpot.Endpoint<global::UniversalMigrator.Connectivity.HubSpot.AssociationDefinitionJson> Endpoint) {
            // This runs when ListValues is called, not when its result is enumerated, so a blank
            // type throws at the call itself.
            global::UniversalMigrator.Connectivity.HubSpot.AssociationDefinitionFilterRequestJson Filter = new() { FromType = GetFromType(), ToType = GetToType(), Limit = GetFilterLimit() };
            return Endpoint.ListAsync(Filter);
        }
        protected override global::UniversalMigrator.Connectivity.HubSpot.Endpoint<global::UniversalMigrator.Connectivity.HubSpot.AssociationDefinitionJson> GetEndpoint(global::UniversalMigrator.Connectivity.HubSpot.ApiClient ApiClient) => ApiClient.AssociationDefinitionData;
    }
}
