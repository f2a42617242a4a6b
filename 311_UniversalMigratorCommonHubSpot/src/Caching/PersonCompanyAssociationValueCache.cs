/*
 * Lists person-to-company associations. The from-ids are the keys of the required
 * PersonDataCache's ById map at the moment FromIds is enumerated, so a person absent from that map
 * gives no from-id.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class PersonCompanyAssociationValueCache : global::UniversalMigrator.Common.HubSpot.Caching.AssociationValueCache {
        public required global::UniversalMigrator.Common.HubSpot.Caching.PersonDataCache Cache { protected get; init; }
        public override global::System.Collections.Generic.IEnumerable<string> FromIds() => Cache.ById.Keys;
        protected override string GetFromType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Person;
        protected override string GetToType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Company;
    }
}
