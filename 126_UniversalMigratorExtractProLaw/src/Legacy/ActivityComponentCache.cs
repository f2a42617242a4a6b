/*
 * Dictionary of activity components over the legacy database, with string ids compared ignoring
 * case under the invariant culture.
 */
using System.Collections.Generic;
using static System.StringComparer;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class ActivityComponentCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, ActivityComponent>
{
    protected override IEqualityComparer<string> GetIdsComparer() => InvariantCultureIgnoreCase;
}
