/*
 * Names a dictionary of DocumentFileStream values under string keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class DocumentFileStreamCache : LegacyDatabaseDictionary<LegacyDatabase, string, DocumentFileStream>;
