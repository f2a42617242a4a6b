/*
 * Declares a User cache keyed by long, plus a lookup over the same users keyed by UserName.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    #region ById

    class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>
    {
    }

    #endregion

    #region ByKey

    class UserCache_ByUserName : AsyncLookup<string, User>
    {
        public required UserCache Cache { protected get; init; }
        protected override string GetId(User Input) => Input.UserName!;
        /// <summary>
        /// Keys are matched with invariant-culture, case-insensitive rules, so "ADMIN" and "admin"
        /// find the same entry.
        /// </summary>
        protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
        protected override IAsyncEnumerable<User> GetValuesAsync() => Cache;
    }

    #endregion
}
