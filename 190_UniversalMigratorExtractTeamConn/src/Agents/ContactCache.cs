/*
 * Declares a long-keyed legacy database cache of Contact records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class ContactCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>;
