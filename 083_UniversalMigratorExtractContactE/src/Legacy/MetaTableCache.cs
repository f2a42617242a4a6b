/*
 * Declares a long-keyed dictionary of meta tables over the legacy database and two async lookups
 * built from its query. One keys tables by MetaType alone and the other by the pair of MetaType
 * and Id, each taking its key from its GetId override.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy
{
    class MetaTableCache : LegacyDatabaseDictionary<LegacyDatabase, long, MetaTable>
    {

    }

    class MetaTableCache_ByType : AsyncLookup<MetaGroup, MetaTable, MetaTable>.FromQuery<MetaTableCache>
    {

        protected override MetaGroup GetId(MetaTable Input)
        {
            return Input.MetaType;
        }
    }

    class MetaTableCache_ByType_ById : AsyncLookup<(MetaGroup MetaType, long Id), MetaTable, MetaTable>.FromQuery<MetaTableCache>
    {
        protected override (MetaGroup MetaType, long Id) GetId(MetaTable Input)
        {
            return (Input.MetaType, Input.Id);
        }
    }
}
