/*
 * Holds storage volumes from the legacy database keyed by a long id, adding no members.
 */
using UniversalMigrator.Extract.LaserFiche;
using UniversalMigrator.Extract.LaserFiche.Legacy;


namespace UniversalMigrator.Extract.LaserFiche.Agents
{
	internal class StorageVolumeCache : LegacyDatabaseDictionary<LegacyDatabase, long, StorageVolume>
	{
	}
}
