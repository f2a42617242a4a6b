/*
 * Caches the picklist items of the User LanguageLocaleKey field and, after loading, keeps the
 * en-US entry in a separate property for direct access.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Connectivity.SalesForceBase;
using User = UniversalMigrator.Connectivity.Advologix.Json.UserJson;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class UserLanguageLocalePicklistCache : PicklistItemApiCache
    {
        public UserLanguageLocalePicklistCache()
            : base(nameof(User), nameof(User.LanguageLocaleKey))
        {
        }

        public PicklistItemJson Item_En_Us { get; private set; }

        protected override async Task InitializeAsync()
        {
            // ById is filled by the base load, so awaiting it must come before the lookup, which
            // uses the text "En_Us" produced by nameof.
            await base.InitializeAsync();

            Item_En_Us = ById.TryGetValue(nameof(CultureInfoEnum.En_Us));
        }
    }
}
