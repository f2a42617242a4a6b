/*
 * Indexes users by Empl, a long that is separate from their record Id. AsyncLookup takes its
 * values from the required UserCache, and GetId supplies each user's Empl as the key.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class UserCache_ByEmpl : AsyncLookup<long, User>
    {
        public required UserCache Cache { protected get; init; }

        protected override long GetId(User Input)
        {
            return Input.Empl;
        }
    
        protected override IAsyncEnumerable<User> GetValuesAsync()
        {
            return Cache;
        }
    }
}
