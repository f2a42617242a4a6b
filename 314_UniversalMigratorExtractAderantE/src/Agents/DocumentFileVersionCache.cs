/*
 * Names a dictionary of DocumentFileVersion values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class DocumentFileVersionCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFileVersion>;
