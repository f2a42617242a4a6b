/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and Company, adding no members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class CompanyCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, Company>
{
}
