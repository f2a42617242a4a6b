/*
 * Declares a cache of user types keyed by a long id, plus a lookup that finds them by reference
 * code.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.MireLia.Legacy
{
    internal class UserTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, UserType>
    {
    }

    internal class UserTypeCache_ByReferenceCode : AsyncLookup<string, UserType, UserType>.FromQuery<UserTypeCache>
    {
        protected override string GetId(UserType Input) => Input.ReferenceCode;
        /// <summary>
        /// Reference codes are compared ignoring case under the invariant culture, so "ab" and "AB"
        /// resolve to the same user type.
        /// </summary>
        protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
    }
}
