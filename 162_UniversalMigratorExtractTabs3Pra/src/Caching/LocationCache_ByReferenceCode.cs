namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    /// <summary>
    /// The key combines the reference code with the subject, so callers must build the key from
    /// both values.
    /// </summary>
    internal class LocationCache_ByReferenceCode : AsyncLookup<string, Location>
    {
        public required LocationCache Cache { protected get; init; }

        protected override string GetId(Location Input)
        {
            // A location is identified by code and subject together; the code alone is not used as
            // the key.
            return Frame.AggregateId (Input.ReferenceCode, Input.Subject);
        }
    
        protected override IAsyncEnumerable<Location> GetValuesAsync()
        {
            return Cache;
        }
    }
}
