/*
 * Yields the custom precedents deserialized from a ResyncPackageCache's data, keyed by their
 * version's record id.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.CustomPrecedents;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{
    internal class CustomPrecedentCache : AsyncDictionary<string, CustomPrecedent>
    {
        public required ResyncPackageCache Cache { protected get; init; }

        protected override string GetId(CustomPrecedent Input)
        {
            // Returns null when the precedent or its version is missing.
            return Input?.Version?.RecordId;
        }

        protected override async IAsyncEnumerable<CustomPrecedent> GetValuesAsync()
        {
            var data = Cache.Data;
            var precedents = data?.DeserializeCustomPrecedents();

            // A null at any level, from the data to the list, reaches EmptyIfNull as null.
            foreach (var item in (precedents?.CustomPrecedents?.CustomPrecedent).EmptyIfNull())
            {
                yield return item;
            }
        }
    }
}
