/*
 * Confirms which user each Zoho API client signed in as, checks that the set of clients can work
 * together, and logs who was authenticated. The base agent supplies the clients and calls these
 * overrides. GetUserAsync fetches each client's WorkDrive user. ValidateAsync passes the collected
 * results on only if every client shares one accounts host and each maps to a different user. The
 * clients are then ordered from the user-keyed map and logged once per user.
 */
#region Imports

#region Directives

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Queuing;
using UniversalMigrator.Troubleshooting;

#endregion

#endregion

namespace UniversalMigrator.Common.Zoho.Agents
{
    public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults): UniversalMigrator.Agents.ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
    {
        /// <summary>
        /// Asks WorkDrive for the current user, so the user returned is whoever owns this client's
        /// access token.
        /// </summary>
        protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient) => await ApiClient.WorkDrive.GetCurrentUser.GetAsync();

        /// <summary>
        /// Yields the results once if both checks pass, and yields nothing otherwise, so one failed
        /// check blocks the whole set.
        /// </summary>
        protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
        {
            bool IsValid = true;
            // Accounts hosts are compared ignoring case, so two spellings of one host count as one
            // shard.
            if (ValidApiClients.ByClient.Keys.Select(x => x.Application.Shard.Host_Accounts).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
            {
                AgentLogger.AuthenticationError_DifferentShards();

                IsValid = false;
            }

            // Runs only if the shard check passed, so at most one error is logged. Example: three
            // clients whose users have Ids A, A and B give two distinct Ids against three clients,
            // which reports duplicate authentication.
            if (IsValid && ValidApiClients.ByClient.Values.Select(x => x.Id).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
            {
                AgentLogger.AuthenticationError_DuplicateAuthentication();

                IsValid = false;
            }

            if (IsValid)
            {
                yield return ValidApiClients;
            }
        }

        /// <summary>
        /// Keeps one client per user, in whatever order the ByUser dictionary enumerates; no
        /// ranking is applied.
        /// </summary>
        protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser) => ByUser.Select(x => x.Value).ToImmutableArray();

        protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
        {
            foreach (var (User, ApiClient) in ByUser)
            {
                // Email and name use null-conditional access, so a user without Attributes is
                // still logged, with those fields empty.
                AgentLogger.Authenticated(x => x
                    .WithEmail(User.Attributes?.Email_Id)
                    .WithName(User.Attributes?.Display_Name)
                    .WithShard(ApiClient.Application.Shard)
                    .WithAccessToken(ApiClient.AccessToken)
                );
            }
        }
    }
}
