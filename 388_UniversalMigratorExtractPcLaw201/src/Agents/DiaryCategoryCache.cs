/*
 * Diary categories keyed by long, all behaviour inherited from LegacyDatabaseDictionary.
 */
namespace UniversalMigrator.Extract.PcLaw2014.Agents
{
    internal class DiaryCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.DiaryCategory>
    {
    }
}
