/*
 * Handles LinkedIn API clients that have already been authenticated, as overrides of the generic
 * client-info agent. It reads the current user for each client and checks that all clients share
 * one shard host and belong to different users. It then orders the clients and logs each
 * authenticated user.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LinkedIn;



namespace UniversalMigrator.Common.LinkedIn.Agents
{
    public class ApiClientInfoAgent : UniversalMigrator.Agents.ApiClientInfoAgent<ContactJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
    {


        public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(ApiClientResults)
        {
        }


        protected override async Task<ContactJson> GetUserAsync(ApiClient ApiClient)
        {
            return await ApiClient.Contacts.GetCurrentUserAsync().DefaultAwait();
        }


        protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
        {
            // Host names are compared case-insensitively, so "a" and "A" count as one shard. More
            // than one distinct host logs an error and yields nothing.
            if ((from x in ValidApiClients.ByClient.Keys select x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
            {
                AgentLogger.AuthenticationError_DifferentShards();
            }
            else if ((from x in ValidApiClients.ByClient.Values select x.DynamicJsonId).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
            {
                // This is reached when the shards agree but users repeat. For example, three
                // clients with only two distinct DynamicJsonIds log this error.
                AgentLogger.AuthenticationError_DuplicateAuthentication();
            }
            else
            {
                // Results are yielded only when both checks pass.
                yield return ValidApiClients;
            }
        }


        protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, ContactJson> ByClient, ImmutableDictionary<ContactJson, ApiClient> ByUser)
        {
            // IsAdmin is always false, so the clients are in effect ordered by their user's
            // DynamicJsonId, ascending.
            return (from x in ByUser select new { Pair = x, IsAdmin = false } into x orderby x.IsAdmin descending, x.Pair.Key.DynamicJsonId select x.Pair.Value).ToImmutableArray();
        }


        protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, ContactJson> ByClient, ImmutableDictionary<ContactJson, ApiClient> ByUser)
        {
            foreach (var UserApiClient in ByUser)
            {
                var User = UserApiClient.Key;
                var ApiClient = UserApiClient.Value;

                // The null-conditional means a user without an EmailAddress logs a null email. The
                // access token is passed as null.
                AgentLogger.Authenticated(args => args
                    .WithEmail(User.EmailAddress?.EmailAddress)
                    .WithName(User.FirstName, User.LastName)
                    .WithShard(ApiClient.Shard)
                    .WithAccessToken(null));

            }
        }
    }
}
