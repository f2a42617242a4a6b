/*
 * Lookup of User records from UserCache, keyed by UserName and matched without regard to case.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal class UserCache_ByUserName : AsyncLookup<string, User, User>.FromQuery<UserCache>
    {
        protected override string GetId(User Input)
            => Input.UserName;

        /// <summary>
        /// Case is ignored, so "JSmith" and "jsmith" resolve to the same user entry.
        /// </summary>
        protected override IEqualityComparer<string> GetIdsComparer()
            => StringComparer.InvariantCultureIgnoreCase;
    }
}
