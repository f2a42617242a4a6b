/*
 * Indexes users by UserName. AsyncLookup gets its values from the required UserCache, and GetId
 * uses each user's login name string as the key.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class UserCache_ByUserName : AsyncLookup<string, User>
    {
        public required UserCache Cache { protected get; init; }

        protected override string GetId(User Input)
        {
            return Input.UserName;
        }
    
        protected override IAsyncEnumerable<User> GetValuesAsync()
        {
            return Cache;
        }
    }
}
