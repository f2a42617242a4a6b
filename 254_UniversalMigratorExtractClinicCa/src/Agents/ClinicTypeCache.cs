/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, long and CustomFieldOptions_ClinicType, adding
 * no members.
 */
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	internal class ClinicTypeCache
		: LegacyDatabaseDictionary
		<
			LegacyDatabase,
			long,
			CustomFieldOptions_ClinicType
		>
	{
	}
}
