/*
 * Fixes LegacyDatabaseDictionary's type arguments to LegacyDatabase, Guid keys and MetaFieldIsUdf
 * values.
 */
using System;


namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal class MetaFieldIsUdfCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, MetaFieldIsUdf>
    {
    }
}
