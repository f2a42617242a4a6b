/*
 * Builds a string-keyed index over the locations held in LocationCache. AsyncLookup draws its
 * values from the required Cache property, and GetId supplies each location's ReferenceCode as its
 * key.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    /// <summary>
    /// Locations by their reference code, as a matter names its location.
    /// </summary>
    internal class LocationCache_ByReferenceCode : AsyncLookup<string, Location>
    {
        public required LocationCache Cache { protected get; init; }

        protected override string GetId(Location Input)
        {
            return Input.ReferenceCode;
        }
    
        /// <summary>
        /// The cache is handed over directly, so the index covers exactly what LocationCache
        /// yields.
        /// </summary>
        protected override IAsyncEnumerable<Location> GetValuesAsync()
        {
            return Cache;
        }
    }
}
