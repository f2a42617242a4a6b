/*
 * Names a cache of Contact records keyed by string; all behavior comes from
 * LegacyDatabaseDictionary.
 */
namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    #region ById

    class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, Contact>
    {
    }

    #endregion
}
