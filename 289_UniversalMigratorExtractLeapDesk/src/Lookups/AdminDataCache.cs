/*
 * Supplies the admin data as a single Sync by deserializing the raw data held in a
 * ResyncPackageCache.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{
    internal class AdminDataCache : AsyncValue<Sync>
    {
        public required ResyncPackageCache Cache { protected get; init; }

        protected override async Task<Sync?> GetValueAsync()
        {
            // Yields null when the package holds no data.
            return Cache.Data?.DeserializeAdminData();
        }
    }
}
