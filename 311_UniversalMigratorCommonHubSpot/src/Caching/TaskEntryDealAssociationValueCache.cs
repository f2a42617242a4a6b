/*
 * Lists task-entry-to-deal associations. The from-ids are the keys of the required
 * TaskEntryDataCache's ById map at the moment FromIds is enumerated, so a task entry absent from
 * that map gives no from-id.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class TaskEntryDealAssociationValueCache : global::UniversalMigrator.Common.HubSpot.Caching.AssociationValueCache {
        public required global::UniversalMigrator.Common.HubSpot.Caching.TaskEntryDataCache Cache { protected get; init; }
        public override global::System.Collections.Generic.IEnumerable<string> FromIds() => Cache.ById.Keys;
        protected override string GetFromType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.TaskEntry;
        protected override string GetToType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Deal;
    }
}
