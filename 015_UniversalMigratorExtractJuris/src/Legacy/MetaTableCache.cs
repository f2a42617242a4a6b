/*
 * Fixes LegacyDatabaseDictionary's type arguments to LegacyDatabase, Guid keys and MetaTable
 * values.
 */
using System;


namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal class MetaTableCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, MetaTable>
    {
    }
}
