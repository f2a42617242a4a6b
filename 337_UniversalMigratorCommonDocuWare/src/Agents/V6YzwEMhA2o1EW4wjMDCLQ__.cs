/*
 * Adapts the generic API-client info agent to DocuWare clients. It reads each client's current
 * user, accepts the results only when every client uses the same host and no user is signed in
 * through two clients, orders the clients by user Id and logs each signed-in user. The record lets
 * base results be rewrapped as this DocuWare type.
 */
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Common.DocuWare.Agents
{
	public class ApiClientInfoAgent : UniversalMigrator.Agents.ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, UniversalMigrator.Agents.ApiClientInfoAgentOptions>
	{
		public required UniversalMigrator.Agents.Authorization_Scope<string> Authorization_Scope { protected get; init; }	
		public ApiClientInfoAgent( System.Collections.Generic.IEnumerable<UniversalMigrator.Agents.AuthenticationAgentResults<ApiClient>> ApiClientResults ) : base( ApiClientResults ) 
		{
		}


		protected override async System.Threading.Tasks.Task<UserJson> GetUserAsync(ApiClient ApiClient) => await ApiClient.User.GetCurrentUserAsync().DefaultAwait();


		protected override async System.Collections.Generic.IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients) 
		{
			// Host names are compared ignoring case, so "Host" and "HOST" count as one host. Two
			// or more distinct hosts log an error and yield nothing.
			if(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(ValidApiClients.ByClient.Keys, x => x.Shard.WebHost.HostName), System.StringComparer.InvariantCultureIgnoreCase)).Count is > 1) 
			{
				AgentLogger.AuthenticationError_DifferentShards();
			}
			else if(System.Linq.Enumerable.ToList(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(ValidApiClients.ByClient.Values, x => x))).Count != ValidApiClients.ByClient.Count) 
			{
				// Reached when fewer distinct users than clients exist, so one user was
				// authenticated by two clients. Nothing is yielded.
				AgentLogger.AuthenticationError_DuplicateAuthentication();
			}
			else
			{
				// This is the only path that passes the results on.
				yield return ValidApiClients;
			}
		}
		/// <summary>
		/// Every entry gets IsAdmin false, so the descending sort keeps all entries together and
		/// the order comes from ascending user Id. Each pair then maps to its client.
		/// </summary>
		protected override async System.Threading.Tasks.Task<System.Collections.Immutable.ImmutableArray<ApiClient>> PrioritizeApiClients(System.Collections.Immutable.ImmutableDictionary<ApiClient, UserJson> ByClient, System.Collections.Immutable.ImmutableDictionary<UserJson, ApiClient> ByUser) => System.Collections.Immutable.ImmutableArray.ToImmutableArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.ThenBy(System.Linq.Enumerable.OrderByDescending(System.Linq.Enumerable.Select(ByUser, x => (x, IsAdmin: false)), x => x.IsAdmin), x => x.x.Key.Id), x => x.x.Value));
		protected override async System.Threading.Tasks.Task LogAuthenticatedUsersAsync(System.Collections.Immutable.ImmutableDictionary<ApiClient, UserJson> ByClient, System.Collections.Immutable.ImmutableDictionary<UserJson, ApiClient> ByUser) 
		{
			foreach (var (User, ApiClient) in ByUser)
			{
				// One log entry per user, with the client's shard and access token.
				AgentLogger.Authenticated(x => x.WithName(User.Name).WithEmail(User.Email).WithShard(ApiClient.Shard).WithAccessToken(ApiClient.AccessToken));
			}
		}
	}
}
namespace UniversalMigrator.Common.DocuWare.Agents
{
	public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
	{
		public ApiClientInfoResults()
		{
		}
				
		/// <summary>
		/// Copies all seven properties, so base results can be used where this DocuWare type is
		/// required.
		/// </summary>
		public ApiClientInfoResults( UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient> Results ) 
		{
			ApiClients = Results.ApiClients;
			ByClient = Results.ByClient;
			ByUser = Results.ByUser;
			ByClients = Results.ByClients;
			ByUsers = Results.ByUsers;
			DefaultClient = Results.DefaultClient;
			DefaultUser = Results.DefaultUser;
		}
	}
}
