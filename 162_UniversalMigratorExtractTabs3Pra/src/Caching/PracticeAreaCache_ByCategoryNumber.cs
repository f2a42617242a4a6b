/*
 * Indexes practice areas by CategoryNumber rather than by their record id. AsyncLookup takes its
 * values from the required PracticeAreaCache, and GetId keys each one by that long number.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class PracticeAreaCache_ByCategoryNumber : AsyncLookup<long, PracticeArea>
    {
        public required PracticeAreaCache Cache { protected get; init; }

        protected override long GetId(PracticeArea Input)
        {
            return Input.CategoryNumber;
        }
    
        /// <summary>
        /// The cache itself is returned as the asynchronous source of values.
        /// </summary>
        protected override IAsyncEnumerable<PracticeArea> GetValuesAsync()
        {
            return Cache;
        }
    }
}
