/*
 * Lookup of Matter records from MatterCache, keyed by each matter's ReferenceCode and matched
 * without regard to case.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal class MatterCache_ByReferenceCode : AsyncLookup<string, Matter, Matter>.FromQuery<MatterCache>
    {
        protected override string GetId(Matter Input)
            => Input.ReferenceCode;

        /// <summary>
        /// Invariant-culture ignore-case matching, so "m-1" finds a matter coded "M-1".
        /// </summary>
        protected override IEqualityComparer<string> GetIdsComparer()
            => StringComparer.InvariantCultureIgnoreCase;
    }
}
