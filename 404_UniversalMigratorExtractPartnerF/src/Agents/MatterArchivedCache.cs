/*
 * Declares a LegacyDatabaseDictionary of Legacy.MatterArchived records keyed by the pair of
 * ArchiveNumber and ID, and three AsyncLookup views over it that index the same records by
 * PracticeArea, Branch or CustomStatus.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

class MatterArchivedCache() : LegacyDatabaseDictionary<LegacyDatabase, (string ArchiveNumber, long ID), Legacy.MatterArchived>();

/// <summary>
/// The three views differ only in which string field GetId returns as the key.
/// </summary>
class MatterArchivedCache_ByPracticeArea : AsyncLookup<string, Legacy.MatterArchived, Legacy.MatterArchived>.FromQuery<MatterArchivedCache>
{
	protected override string GetId(Legacy.MatterArchived Input) => Input.PracticeArea;
}

class MatterArchivedCache_ByBranch : AsyncLookup<string, Legacy.MatterArchived, Legacy.MatterArchived>.FromQuery<MatterArchivedCache>
{
	protected override string GetId(Legacy.MatterArchived Input) => Input.Branch;
}

class MatterArchivedCache_ByCustomStatus : AsyncLookup<string, Legacy.MatterArchived, Legacy.MatterArchived>.FromQuery<MatterArchivedCache>
{
	protected override string GetId(Legacy.MatterArchived Input) => Input.CustomStatus;
}
