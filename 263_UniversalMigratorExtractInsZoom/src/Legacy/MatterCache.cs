/*
 * Specializes LegacyDatabaseDictionary for LegacyDatabase, keyed by string, holding Matter values;
 * it adds no members.
 */
using System.Collections.Concurrent;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, string, Matter>
{
}
