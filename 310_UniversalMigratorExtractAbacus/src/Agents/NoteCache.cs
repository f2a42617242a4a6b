/*
 * Declares the note cache, a LegacyDatabaseDictionary over LegacyDatabase keyed by string.
 */
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class NoteCache : LegacyDatabaseDictionary<LegacyDatabase, string, global::UniversalMigrator.Extract.Abacus.Legacy.Note>;
