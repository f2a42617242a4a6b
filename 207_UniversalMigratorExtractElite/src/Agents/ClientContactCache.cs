/*
 * Closes LegacyDatabaseDictionary over LegacyDatabase, string and ClientContact, and adds no
 * members of its own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class ClientContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, ClientContact> { }
