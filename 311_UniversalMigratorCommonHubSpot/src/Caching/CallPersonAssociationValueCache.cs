/*
 * Lists call-to-person associations. The from-ids are the keys of the required CallDataCache's
 * ById map at the moment FromIds is enumerated, so a call absent from that map gives no from-id.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class CallPersonAssociationValueCache : global::UniversalMigrator.Common.HubSpot.Caching.AssociationValueCache {
        public required global::UniversalMigrator.Common.HubSpot.Caching.CallDataCache Cache { protected get; init; }
        public override global::System.Collections.Generic.IEnumerable<string> FromIds() => Cache.ById.Keys;
        protected override string GetFromType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Call;
        protected override string GetToType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Person;
    }
}
