/*
 * Lists deal-to-call associations. The from-ids are the keys of the required DealDataCache's ById
 * map at the moment FromIds is enumerated, so a deal absent from that map gives no from-id.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class DealCallAssociationValueCache : global::UniversalMigrator.Common.HubSpot.Caching.AssociationValueCache {
        public required global::UniversalMigrator.Common.HubSpot.Caching.DealDataCache Cache { protected get; init; }
        public override global::System.Collections.Generic.IEnumerable<string> FromIds() => Cache.ById.Keys;
        protected override string GetFromType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Deal;
        protected override string GetToType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Call;
    }
}
