/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding MatterStage values,
 * with no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class MatterStageCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterStage>
	{
	}
}
