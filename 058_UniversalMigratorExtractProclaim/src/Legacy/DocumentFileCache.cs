/*
 * Legacy-database array of History records, adding no members of its own.
 */
namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal class DocumentFileCache
    : LegacyDatabaseArray<LegacyDatabase, History>
{
}
