using Microsoft.Playwright;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.CommandLine;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Yapp;

namespace UniversalMigrator.Common.Yapp.Agents
{
    public class ApiClientInfoAgent : UniversalMigrator.Agents.ApiClientInfoAgent<ApplicationJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
    {
        public required Authorization_Scope<string> Authorization_Scope { protected get; init; }
        public ApiClientInfoAgent(IEnumerable<UniversalMigrator.Agents.AuthenticationAgentResults<ApiClient>> ApiClientResults)
			: base(ApiClientResults)
		{
        }
        protected override async Task<ApplicationJson> GetUserAsync(ApiClient ApiClient)
        {
			return await ApiClient.Applications.GetCurrentApplicationAsync().DefaultAwait();
		}
		/// <summary>
		/// Checks run in order and only the first failure is logged. On any failure nothing is
		/// yielded. An empty ByClient passes every check and is yielded.
		/// </summary>
		protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
		{
			// Host names are compared ignoring case, so "Host" and "host" count as one server.
			if(ValidApiClients.ByClient.Keys.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
			{
				this.AgentLogger.AuthenticationError_DifferentShards();
			}
			else if (ValidApiClients.ByClient.Values.Select(x => x.Id).Distinct().ToList().Count > 1)
			{
				// All users must share one Id. For example, Ids 5 and 7 are rejected.
				this.AgentLogger.AuthenticationError_DifferentOrganizations();
			}
			else if (ValidApiClients.ByClient.Values.Select(x => x).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
			{
				// The number of distinct users must equal the number of clients. For example,
				// three clients resolving to two users means a login was repeated.
				this.AgentLogger.AuthenticationError_DuplicateAuthentication();
			}
			else
			{
				yield return ValidApiClients;
			}
		}
		protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, ApplicationJson> ByClient, ImmutableDictionary<ApplicationJson, ApiClient> ByUser)
		{
			// IsAdmin is always false, so the result is effectively ordered by user Id alone.
			return ByUser.Select(x => new { x, IsAdmin = false }).OrderByDescending(x => x.IsAdmin).ThenBy(x => x.x.Key.Id).Select(x => x.x.Value).ToImmutableArray();
		}
		protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, ApplicationJson> ByClient, ImmutableDictionary<ApplicationJson, ApiClient> ByUser)
        {
			// This walks ByUser, so it logs one entry per distinct user.
			foreach(var (User, ApiClient) in ByUser)
			{
				this.AgentLogger.Authenticated(x => x.WithShard(ApiClient.Shard).WithScope(ApiClient.Application));
			}
		}
    }
    public record ApiClientInfoResults : ApiClientInfoResults<ApplicationJson, ApiClient>
    {
        public ApiClientInfoResults()
        {
        }
        /// <summary>
        /// Every inherited property is copied here. A property added to the base must be added here
        /// too, or it will be lost.
        /// </summary>
        public ApiClientInfoResults(ApiClientInfoResults<ApplicationJson, ApiClient> Results)
        {
			this.ApiClients = Results.ApiClients;
			this.ByClient = Results.ByClient;
			this.ByUser = Results.ByUser;
			this.ByClients = Results.ByClients;
			this.ByUsers = Results.ByUsers;
			this.DefaultClient = Results.DefaultClient;
			this.DefaultUser = Results.DefaultUser;
        }
    }
}
