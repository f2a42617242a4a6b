/*
 * Caches the picklist items of the User EmailEncodingKey field and, once they are loaded, keeps
 * the UTF-8 entry in its own property so callers need not search for it.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Connectivity.SalesForceBase;
using User = UniversalMigrator.Connectivity.Advologix.Json.UserJson;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class UserEmailEncodingPicklistCache : PicklistItemApiCache
    {
        public UserEmailEncodingPicklistCache()
            : base(nameof(User), nameof(User.EmailEncodingKey))
        {
        }

        public PicklistItemJson Item_UTF8 { get; private set; }

        protected override async Task InitializeAsync()
        {
            // The base load must finish first because it fills ById; the lookup key is the enum
            // member's name as text, "Utf_8".
            await base.InitializeAsync();

            Item_UTF8 = ById.TryGetValue(nameof(CharsetEncodingEnum.Utf_8));
        }
    }
}
