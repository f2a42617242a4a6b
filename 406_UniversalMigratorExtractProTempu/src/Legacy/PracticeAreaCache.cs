/*
 * Names a cache of PracticeArea records keyed by string; all behavior comes from
 * LegacyDatabaseDictionary.
 */
namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    #region ById

    class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, string, PracticeArea>
    {
    }

    #endregion
}
