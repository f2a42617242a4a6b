/*
 * Indexes the staff list from FirmUserCache twice, by StaffId and by UserId; a member lacking a
 * usable StaffId can still be found through UserCache.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{
    internal class StaffCache : AsyncDictionary<string, Staff>
    {
        public required FirmUserCache Cache { protected get; init; }

        protected override string GetId(Staff Input)
        {
            return Input.StaffId;
        }

        protected override IAsyncEnumerable<Staff> GetValuesAsync()
        {
            // Entries that IsNotBlank rejects are dropped, so every staff member yielded has a
            // StaffId to key on.
            return (Cache.Value?.StaffList?.Staff).EmptyIfNull().Where(x => x.StaffId.IsNotBlank()).ToList().ToAsyncEnumerable();
        }
    }
    internal class UserCache : AsyncDictionary<string, Staff>
    {
        public required FirmUserCache Cache { protected get; init; }

        protected override string GetId(Staff Input)
        {
            return Input.UserId;
        }

        protected override IAsyncEnumerable<Staff> GetValuesAsync()
        {
            // The same filter applies to UserId, the key this class uses.
            return (Cache.Value?.StaffList?.Staff).EmptyIfNull().Where(x => x.UserId.IsNotBlank()).ToList().ToAsyncEnumerable();
        }
    }
}
