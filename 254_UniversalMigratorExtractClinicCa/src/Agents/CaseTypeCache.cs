/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, long and CustomFieldOptions_CaseType, adding
 * no members.
 */
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	internal class CaseTypeCache
		: LegacyDatabaseDictionary
		<
			LegacyDatabase,
			long,
			CustomFieldOptions_CaseType
		>
	{
	}
}
