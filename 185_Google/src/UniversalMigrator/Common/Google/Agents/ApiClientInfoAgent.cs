/*
 * Builds Google-specific lookups from user ids to authenticated API clients, and checks which
 * authenticated clients may be used together. UserApiClientLookup fills ById by matching each user
 * value against the Sub of the user keying each client group. ApiClientInfoAgent fetches each
 * client's profile through MeItem. It rejects the set if the clients span more than one API host
 * or two of them share a Sub, then orders the clients and logs each authenticated user.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.Google.Agents
{
    public class UserApiClientLookup :
        UniversalMigrator.Agents.Lookups.UserApiClientLookup<MeJson, ApiClient, string>
    {
        protected override async Task InitializeAsync()
        {
            // For each user, the first client in the first group whose key Sub equals the user's
            // value is taken; users with no such client are left out of ById.
            this.ById = (
                from User in this.Users.Id_To_Value
                let ApiClient = (
                    from UserClients in this.ApiClients.ByUsers
                    where UserClients.Key.Sub == User.Value
                    from UserClient in UserClients
                    select UserClient).FirstOrDefault()
                where ApiClient is not null
                select new { Id = User.Key, ApiClient }
            ).ToImmutableDictionary(x => x.Id, x => x.ApiClient);
        }
    }

    public class ApiClientInfoAgent(System.Collections.Generic.IEnumerable<UniversalMigrator.Agents.AuthenticationAgentResults<ApiClient>> ApiClientResults) :
        UniversalMigrator.Agents.ApiClientInfoAgent<MeJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
    {
        override protected async Task<MeJson> GetUserAsync(ApiClient ApiClient) => await ApiClient.MeItem.GetAsync();

        override protected async IAsyncEnumerable<Object> ValidateAsync(ApiClientInfoResults Clients)
        {
            //	If present, validate primary shard is same for all authenticated credentials
            if (Clients.ByClient.Keys.Select(x => x.Shard.ApiHost.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
            {
                // The host names are compared without regard to case; a mismatch logs the error
                // and ends the sequence without yielding any results.
                this.AgentLogger.AuthenticationError_DifferentShards();
                yield break;
            }

            //	If present, validate non-duplicate users
            if (Clients.ByClient.Values.Select(x => x.Sub).Distinct().ToList().Count != Clients.ByClient.Count)
            {
                // The counts match only when every client has its own Sub; for example, three
                // clients reporting two distinct Subs fail here and yield nothing.
                this.AgentLogger.AuthenticationError_DuplicateAuthentication();
                yield break;
            }

            //	Return results
            yield return Clients;
        }

        /// <summary>
        /// IsAdmin is always false and OrderByDescending is a stable sort, so the clients come out
        /// in ByUser's enumeration order.
        /// </summary>
        override protected async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, MeJson> ByClient,
            ImmutableDictionary<MeJson, ApiClient> ByUser) =>
            ByUser.Select(x => new { x.Key, x.Value, IsAdmin = false }).OrderByDescending(x => x.IsAdmin).Select(x => x.Value).ToImmutableArray();

        override protected async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, MeJson> ByClient, ImmutableDictionary<MeJson, ApiClient> ByUser)
        {
            // One entry is logged per user in ByUser, taking the shard host from that user's
            // client.
            foreach (var (User, ApiClient) in ByUser)
                this.AgentLogger.Authenticated(x => x
                    .WithEmail(User.Email)
                    .WithName(User.Given_Name, User.Family_Name)
                    .WithShard(ApiClient.Shard.ApiHost.HostName));
        }
    }
}
