/*
 * Specializes LegacyDatabaseDictionary for LegacyDatabase, keyed by long, holding FirmSetup
 * values; it adds no members.
 */
using System.Collections.Concurrent;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal class FirmSetupCache : LegacyDatabaseDictionary<LegacyDatabase, long, FirmSetup>
{
}
