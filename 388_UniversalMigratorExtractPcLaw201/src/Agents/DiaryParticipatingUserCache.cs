/*
 * Diary participating users keyed by long, all behaviour inherited from LegacyDatabaseDictionary.
 */
namespace UniversalMigrator.Extract.PcLaw2014.Agents
{
    internal class DiaryParticipatingUserCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.DiaryParticipatingUser>
    {
    }
}
