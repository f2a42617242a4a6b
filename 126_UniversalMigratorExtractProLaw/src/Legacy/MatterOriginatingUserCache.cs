/*
 * Dictionary of matter originating users over the legacy database, keyed by string id.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class MatterOriginatingUserCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, MatterOriginatingUser>
{
}
