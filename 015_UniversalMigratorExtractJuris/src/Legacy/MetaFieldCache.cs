using System;
using UniversalMigrator.Extract.Juris.Builders;
using UniversalMigrator.Storage.Builders;
namespace UniversalMigrator.Extract.Juris.Legacy
{
    /// <summary>
    /// Cache of MetaField records keyed by their Guid Id.
    /// </summary>
    internal class MetaFieldCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, MetaField>
    {
    }
}
