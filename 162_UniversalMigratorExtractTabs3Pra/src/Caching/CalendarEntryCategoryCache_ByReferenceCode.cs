/*
 * Indexes calendar entry categories by their string ReferenceCode. AsyncLookup gets the entries of
 * the required CalendarEntryCategoryCache as its values, and GetId supplies each category's
 * ReferenceCode as its key.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class CalendarEntryCategoryCache_ByReferenceCode : AsyncLookup<string, CalendarEntryCategory>
    {
        public required CalendarEntryCategoryCache Cache { protected get; init; }

        protected override string GetId(CalendarEntryCategory Input)
        {
            return Input.ReferenceCode;
        }
    
        /// <summary>
        /// The wrapped cache is handed back directly as the asynchronous sequence of values.
        /// </summary>
        protected override IAsyncEnumerable<CalendarEntryCategory> GetValuesAsync()
        {
            return Cache;
        }
    }
}
