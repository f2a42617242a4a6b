/*
 * Lists note-to-company associations. The from-ids are the keys of the required NoteDataCache's
 * ById map at the moment FromIds is enumerated, so a note absent from that map gives no from-id.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class NoteCompanyAssociationValueCache : global::UniversalMigrator.Common.HubSpot.Caching.AssociationValueCache {
        public required global::UniversalMigrator.Common.HubSpot.Caching.NoteDataCache Cache { protected get; init; }
        public override global::System.Collections.Generic.IEnumerable<string> FromIds() => Cache.ById.Keys;
        protected override string GetFromType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Note;
        protected override string GetToType() => global::UniversalMigrator.Connectivity.HubSpot.ObjectTypes.Company;
    }
}
