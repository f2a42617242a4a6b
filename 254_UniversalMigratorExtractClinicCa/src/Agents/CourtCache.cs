/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, long and CustomFieldOptions_Courts, adding no
 * members.
 */
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	internal class CourtCache
		: LegacyDatabaseDictionary
		<
			LegacyDatabase,
			long,
			CustomFieldOptions_Courts
		>
	{
	}
}
