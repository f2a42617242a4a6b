/*
 * Indexes activity templates by TCode. AsyncLookup gets the entries of the wrapped
 * ActivityTemplateCache as its values, and GetId supplies each template's TCode as its key.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class ActivityTemplateCache_ByTCode : AsyncLookup<long, ActivityTemplate>
    {
        public required ActivityTemplateCache Cache { protected get; init; }

        protected override long GetId(ActivityTemplate Input)
        {
            return Input.TCode;
        }
    
        /// <summary>
        /// Returns the cache itself as the sequence. Because the property is required, every
        /// instance has it set when it is created.
        /// </summary>
        protected override IAsyncEnumerable<ActivityTemplate> GetValuesAsync()
        {
            return Cache;
        }
    }
}
