/*
 * Loads full user records by calling ApiClient.User.GetAsync for each value in UserSummaryApiCache
 * and caches them keyed by UserId. Two lookups read that cache as their value source and index the
 * same records case-insensitively, one by full name and one by email address.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Agents;
using System.Linq;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class UserDetailApiCache : ApiCache<long, UserJson>
    {
        public required UserSummaryApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<UserJson> GetValuesAsync(ApiClient ApiClient)
        {
            await foreach (UserJson user in
                Cache.SafeValues.ToAsyncEnumerable()
                    .ConvertAsync(x =>
                        ApiClient.User.GetAsync(x),
                        () => AgentConcurrency.WebRequests)
                    .WhereIsNotNull()
                    .DefaultAwait())
            {
                yield return user;
            }
        }
        protected override long GetId(UserJson Input)
            => Input.UserId ?? default;
    }
    public class UserDetailApiCache_ByFullName : AsyncLookup<string, UserJson>
    {
        public required UserDetailApiCache Cache { protected get; init; }

        protected override IEqualityComparer<string> GetIdsComparer()
            => StringComparer.InvariantCultureIgnoreCase;
        
        /// <summary>
        /// Key is the trimmed first and last names with blank parts removed and the rest joined by
        /// a space; for example " Ann " with a null last name gives "Ann", and "Ann" with "Lee"
        /// gives "Ann Lee".
        /// </summary>
        protected override string GetId(UserJson Input)
            => (new[] {Input.UserFirstName ?? "", Input.UserLastName ?? ""})
                .Select(x => x.Trim())
                .WhereIsNotBlank()
                .JoinSpace();

        protected override IAsyncEnumerable<UserJson> GetValuesAsync()
            => Cache;
    }
    public class UserDetailApiCache_ByEmail : AsyncLookup<string, UserJson>
    {
        public required UserDetailApiCache Cache { protected get; init; }

        protected override IAsyncEnumerable<UserJson> GetValuesAsync()
            => Cache;
        
        /// <summary>
        /// A user with no email address yields a null key.
        /// </summary>
        protected override string? GetId(UserJson Input)
            => Input.UserEmailAddress;

        protected override IEqualityComparer<string> GetIdsComparer()
            => StringComparer.InvariantCultureIgnoreCase;
    }
}
