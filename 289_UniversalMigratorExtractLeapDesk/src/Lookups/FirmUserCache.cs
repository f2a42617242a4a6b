/*
 * Deserializes a ResyncPackageCache's data into the firm user list, which PersonLabelCache,
 * StaffCache and UserCache read through Value.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Extract.LeapDesktop.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{
    internal class FirmUserCache : AsyncValue<Sync>
    {
        public required ResyncPackageCache Cache { protected get; init; }

        protected override async Task<Sync?> GetValueAsync()
        {
            // Null package data gives a null list.
            return Cache.Data?.DeserializeFirmUserList();
        }
    }
}
