/*
 * Holds legacy users read from the legacy database, keyed by long id.
 */
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>
{
}
