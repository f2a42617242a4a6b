/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, long and CustomFieldOptions_Disposition,
 * adding no members of its own.
 */
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	internal class CustomFieldOptions_DispositionCache
		: LegacyDatabaseDictionary
		<
			LegacyDatabase,
			long,
			CustomFieldOptions_Disposition
		>
	{
	}
}
