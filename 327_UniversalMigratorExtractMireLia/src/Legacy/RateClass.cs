/*
 * Declares a cache of rate classes keyed by a long id, plus a lookup that finds them by reference
 * code.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.MireLia.Legacy
{
    internal class RateClassCache : LegacyDatabaseDictionary<LegacyDatabase, long, RateClass>
    {
    }

    internal class RateClassCache_ByReferenceCode : AsyncLookup<string, RateClass, RateClass>.FromQuery<RateClassCache>
    {
        protected override string GetId(RateClass Input) => Input.ReferenceCode;
        /// <summary>
        /// Reference codes are matched ignoring case under the invariant culture, so "ab" and "AB"
        /// find the same rate class.
        /// </summary>
        protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
    }
}
