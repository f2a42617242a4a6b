/*
 * Specializes LegacyDatabaseDictionary for LegacyDatabase, keyed by string, holding
 * DocumentCategory values; it adds no members.
 */
using System.Collections.Concurrent;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal class DocumentCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, string, DocumentCategory>
{
}
