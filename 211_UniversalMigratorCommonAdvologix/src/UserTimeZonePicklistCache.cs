/*
 * Caches the User TimeZoneSidKey picklist items and, after loading, keeps the GMT entry in a
 * dedicated property for callers.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Connectivity.SalesForceBase;
using User = UniversalMigrator.Connectivity.Advologix.Json.UserJson;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class UserTimeZonePicklistCache : PicklistItemApiCache
    {
        public UserTimeZonePicklistCache()
            : base(nameof(User), nameof(User.TimeZoneSidKey))
        {
        }

        public PicklistItemJson Item_GMT { get; private set; }

        protected override async Task InitializeAsync()
        {
            // The base load populates ById, so it must complete before the lookup, whose key is
            // the member name "GMT" from the nested TimeZoneEnum.
            await base.InitializeAsync();

            Item_GMT = ById.TryGetValue(nameof(DateTimeExtensions.TimeZoneEnum.GMT));
        }
    }
}
