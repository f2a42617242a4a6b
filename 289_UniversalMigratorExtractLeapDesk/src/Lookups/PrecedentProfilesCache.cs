/*
 * Deserializes a ResyncPackageCache's data into the precedent profiles that PrecedentProfileCache
 * reads through Value.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{
    internal class PrecedentProfilesCache : AsyncValue<Sync>
    {
        public required ResyncPackageCache Cache { protected get; init; }

        protected override async Task<Sync?> GetValueAsync()
        {
            // Missing package data gives null instead of an empty Sync.
            return Cache.Data?.DeserializePrecedentProfiles();
        }
    }
}
