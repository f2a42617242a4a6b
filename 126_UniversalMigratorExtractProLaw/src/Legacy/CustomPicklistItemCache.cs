/*
 * Dictionary of custom picklist items over the legacy database, with string ids compared ignoring
 * case under the invariant culture.
 */
using System.Collections.Generic;
using static System.StringComparer;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class CustomPicklistItemCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, CustomPicklistItem>
{
    protected override IEqualityComparer<string> GetIdsComparer() => InvariantCultureIgnoreCase;
}
