/*
 * Declares a string-keyed dictionary of legacy document folders drawn from the legacy database.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Agents;

internal class FoldersCache : LegacyDatabaseDictionary<LegacyDatabase, string, DocumentFolder>;
