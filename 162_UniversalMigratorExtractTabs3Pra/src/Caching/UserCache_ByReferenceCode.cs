/*
 * Indexes users by their string ReferenceCode. AsyncLookup takes its values from the required
 * UserCache, which also feeds the Empl and UserName lookups.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class UserCache_ByReferenceCode : AsyncLookup<string, User>
    {
        public required UserCache Cache { protected get; init; }

        protected override string GetId(User Input)
        {
            return Input.ReferenceCode;
        }
    
        /// <summary>
        /// The shared user cache is returned directly as the value sequence.
        /// </summary>
        protected override IAsyncEnumerable<User> GetValuesAsync()
        {
            return Cache;
        }
    }
}
