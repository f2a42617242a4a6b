/*
 * Groups user logins by user for UserAgent's login lookup. Unlike the diary lookups, it reads the
 * cache's Values and adapts them with ToAsyncEnumerable, rather than returning the cache itself.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;
    using UniversalMigrator.Data.Tables;

    /// <summary>
    /// Uses <see cref="UserLoginCache" /> as its source.
    /// </summary>
    internal class UserLoginCache_ByUserId : AsyncLookup<long?, UserLogin>
    {
        [AgentOption]
        public required UserLoginCache Cache { protected get; init; }

        protected override IAsyncEnumerable<UserLogin> GetValuesAsync()
        {
            return Cache.Values.ToAsyncEnumerable();
        }

        /// <summary>
        /// The key is a nullable long, and UserAgent looks it up with a plain long user Id.
        /// </summary>
        protected override long? GetId(UserLogin Input)
        {
            return Input.UserId;
        }
    }
}
