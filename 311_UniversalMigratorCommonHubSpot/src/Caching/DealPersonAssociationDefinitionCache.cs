/*
 * Holds association definitions from deal to person. Both getters are overridden, so the null
 * types from the base constructor never reach the blank check.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class DealPersonAssociationDefinitionCache : global::UniversalMigrator.Common.HubSpot.Caching.AssociationDefinitionCache {
        protected override string GetFromType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Deal;
        protected override string GetToType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Person;
    }
}
