/*
 * Declares a long-keyed legacy database cache of Note records.
 */
using UniversalMigrator.Extract.TeamConnect.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class NoteCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, Note>;
