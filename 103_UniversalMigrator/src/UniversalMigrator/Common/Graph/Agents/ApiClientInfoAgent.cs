/*
 * Checks a set of authenticated Microsoft Graph clients before they are used together.
 * GetUserAsync gives each client's signed-in directory object. ValidateAsync then requires one
 * Graph host, one organization and a distinct object per client, and yields the results only when
 * all three hold. PrioritizeApiClients orders the clients, and LogAuthenticatedUsersAsync records
 * who signed in.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Common.Graph.Agents;

public class ApiClientInfoAgent : global::UniversalMigrator.Agents.ApiClientInfoAgent<Microsoft.Graph.Models.DirectoryObject, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
	public required Authorization_Scope<string> Authorization_Scope { protected get; init; }

	public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(ApiClientResults)
    {
	}
	protected override async Task<Microsoft.Graph.Models.DirectoryObject> GetUserAsync(ApiClient ApiClient) =>
		await ApiClient.GetCurrentUserAsync().DefaultAwait();
	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
		// Host names are compared ignoring case, so hosts that differ only in letter case count as
		// one shard.
		if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.GraphHost.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
		{
			AgentLogger.AuthenticationError_DifferentShards();
			yield break;
		}
		{
			// Keys are organization ids, so three clients in one organization leave a single entry
			// with value 3 and pass the check below.
			Dictionary<string, long> Organizations = [];
			foreach (var client in ValidApiClients.ApiClients)
				foreach (var organization in ((await client.Client.Organization.GetAsync().DefaultAwait())?.Value).EmptyIfNull())
					Organizations[organization.Id!] = Organizations.GetValueOrDefault(organization.Id!) + 1;
			// Rejects when the clients report more than one organisation.
			if (Organizations.Count > 1)
			{
				AgentLogger.AuthenticationError_DifferentOrganizations();
				yield break;
			}
		}
		// Two clients that resolve to equal directory objects collapse into one under Distinct, so
		// the two counts differ.
		if (ValidApiClients.ByClient.Values.Distinct().ToList().Count != ValidApiClients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			yield break;
		}

		// Reached only when every check passes; otherwise the stream ends empty after logging the
		// error.
		yield return ValidApiClients;
	}
	/// <summary>
	/// Service principals sort first because they get the maximum date, then users from newest to
	/// oldest creation date, then other object types with the minimum date. A user with no creation
	/// date sorts after all of these.
	/// </summary>
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, Microsoft.Graph.Models.DirectoryObject> ByClient, ImmutableDictionary<Microsoft.Graph.Models.DirectoryObject, ApiClient> ByUser) =>
		ByUser.Select(x => new { x, IsAdmin = false }).Select(x => new { x, CreatedDateTime = x.x.Key is Microsoft.Graph.Models.User a ? a.CreatedDateTime : x.x.Key is Microsoft.Graph.Models.ServicePrincipal ? DateTimeOffset.MaxValue : DateTimeOffset.MinValue }).OrderByDescending(x => x.x.IsAdmin).ThenByDescending(x => x.CreatedDateTime).Select(x => x.x.x.Value).ToImmutableArray();
    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, Microsoft.Graph.Models.DirectoryObject> ByClient, ImmutableDictionary<Microsoft.Graph.Models.DirectoryObject, ApiClient> ByUser)
    {
		foreach (var (by, _) in ByUser)
			switch (by)
			{
				case Microsoft.Graph.Models.User {DisplayName: var DisplayName, UserPrincipalName: var UserPrincipalName }:
					AgentLogger.Authenticated(x => x.WithName(DisplayName).WithEmail(UserPrincipalName));
					break;
				// A service principal's notification addresses, treated as empty when null, are
				// logged in place of an email; other object types are not logged.
				case Microsoft.Graph.Models.ServicePrincipal { DisplayName: var DisplayName, NotificationEmailAddresses: var NotificationEmailAddresses }:
					AgentLogger.Authenticated(x => x.WithName(DisplayName).WithEmail(NotificationEmailAddresses.EmptyIfNull().Coalesce()));
					break;
			}
	}
}
