/*
 * Declares a cache of users keyed by a long id, plus a lookup that finds users by their reference
 * code.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.MireLia.Legacy
{
    internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>
    {
    }

    internal partial class UserCache_ByReferenceCode : AsyncLookup<string, User, User>.FromQuery<UserCache>
    {
        protected override string GetId(User Input) => Input.ReferenceCode;
        /// <summary>
        /// Matching ignores case under the invariant culture, so a reference code differing only in
        /// letter case finds the same user.
        /// </summary>
        protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
    }
}
