/*
 * Diary participating contacts keyed by long, all behaviour inherited from
 * LegacyDatabaseDictionary.
 */
namespace UniversalMigrator.Extract.PcLaw2014.Agents
{
    internal class DiaryParticipatingContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.DiaryParticipatingContact>
    {
    }
}
