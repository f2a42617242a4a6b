/*
 * Declares a long-keyed legacy database cache of CustomField records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class CustomFieldCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CustomField>;
