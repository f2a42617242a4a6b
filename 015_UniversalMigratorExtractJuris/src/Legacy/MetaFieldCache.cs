/*
 * Fixes LegacyDatabaseDictionary's type arguments to LegacyDatabase, Guid keys and MetaField
 * values.
 */
using System;


namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal class MetaFieldCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, MetaField>
    {
    }
}
