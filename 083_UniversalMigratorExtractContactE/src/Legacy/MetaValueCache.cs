/*
 * Declares a dictionary of meta values keyed by contact id, meta table id and sub-field, and two
 * async lookups over its query. One keys values by MetaGroup. The other keys them by contact,
 * group and table but leaves out SubField, so values that differ only in sub-field share one key.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy
{
    class MetaValueCache : LegacyDatabaseDictionary<LegacyDatabase, (double ContactId, long MetaTableId, SubField SubField), MetaValue>
    {

    }

    class MetaValueCache_ByType : AsyncLookup<MetaGroup, MetaValue, MetaValue>.FromQuery<MetaValueCache>
    {
        protected override MetaGroup GetId(MetaValue Input)
        {
            return Input.MetaGroup;
        }
    }

    class MetaValueCache_ByContactId_ByMetaGroup_ByMetaTableId : AsyncLookup<(double ContactId, MetaGroup MetaGroup, long MetaTableId), MetaValue, MetaValue>.FromQuery<MetaValueCache>
    {
        protected override (double ContactId, MetaGroup MetaGroup, long MetaTableId) GetId(MetaValue Input)
        {
            return (Input.ContactId, Input.MetaGroup, Input.MetaTableId);
        }
    }
}
