/*
 * Indexes matters by ReferenceCode. AsyncLookup takes its values from the required MatterCache,
 * and GetId supplies each matter's string reference code as its key.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class MatterCache_ByReferenceCode : AsyncLookup<string, Matter>
    {
        public required MatterCache Cache { protected get; init; }

        protected override string GetId(Matter Input)
        {
            return Input.ReferenceCode;
        }
    
        /// <summary>
        /// The wrapped cache serves directly as the value sequence.
        /// </summary>
        protected override IAsyncEnumerable<Matter> GetValuesAsync()
        {
            return Cache;
        }
    }
}
