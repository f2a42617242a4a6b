/*
 * Specializes LegacyDatabaseDictionary for RiskAssessmentLevel values under string keys, adding no
 * members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class RiskAssessmentLevelCache : LegacyDatabaseDictionary<LegacyDatabase, string, RiskAssessmentLevel>
{
}
