/*
 * Caches the User LocaleSidKey picklist items and, once loaded, holds the en-US entry in its own
 * property.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Connectivity.SalesForceBase;
using User = UniversalMigrator.Connectivity.Advologix.Json.UserJson;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class UserLocalePicklistCache : PicklistItemApiCache
    {
        public UserLocalePicklistCache()
            : base(nameof(User), nameof(User.LocaleSidKey))
        {
        }

        public PicklistItemJson Item_En_Us { get; private set; }

        protected override async Task InitializeAsync()
        {
            // The base load fills ById, so it must finish before the lookup; Item_En_Us stays
            // unset until InitializeAsync runs, since only this method sets it.
            await base.InitializeAsync();

            Item_En_Us = ById.TryGetValue(nameof(CultureInfoEnum.En_Us));
        }
    }
}
