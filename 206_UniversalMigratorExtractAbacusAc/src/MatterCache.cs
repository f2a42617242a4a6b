/*
 * Declares a cache that holds the legacy database's matters as an array.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting;

internal class MatterCache :
    LegacyDatabaseArray<
        LegacyDatabase
        , Matter
    >
{
}
