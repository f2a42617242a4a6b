/*
 * Lookup of CalendarEntryCategory records from CalendarCategoryCache, keyed by each category's
 * ReferenceCode.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal class CalendarCategoryCache_ByReferenceCode : AsyncLookup<string, CalendarEntryCategory, CalendarEntryCategory>.FromQuery<CalendarCategoryCache>
    {
        protected override string GetId(CalendarEntryCategory Input)
            => Input.ReferenceCode;

        /// <summary>
        /// Case-insensitive matching, so reference codes "abc" and "ABC" count as the same key.
        /// </summary>
        protected override IEqualityComparer<string> GetIdsComparer()
            => StringComparer.InvariantCultureIgnoreCase;
    }
}
