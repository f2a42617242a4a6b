/*
 * Looks up the MailChimp account info for each authenticated API client, then checks, orders and
 * logs the results. ValidateAsync logs an error and yields nothing if the clients span more than
 * one account or there are fewer or more distinct emails than clients. Otherwise it yields the
 * results unchanged. PrioritizeApiClients puts admin users first, then the longest-standing
 * members.
 */
using System.Collections.Immutable;
using MailChimp.Net.Models;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp.Agents;

public class ApiClientInfoAgent : UniversalMigrator.Agents.ApiClientInfoAgent<ApiInfo, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
	protected override async Task<ApiInfo> GetUserAsync(ApiClient ApiClient) =>
		await ApiClient.Api.GetInfoAsync();
	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
	{
		var IsValid = true;
		if (IsValid)
		{
			// Account ids are compared ignoring case, so more than one distinct id means the
			// clients belong to different accounts.
			if (ValidApiClients.ByUser.Keys.Select(x => x.AccountId).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
			{
				AgentLogger.AuthenticationError_DifferentOrganizations();
				IsValid = false;
			}
		}
		if (IsValid)
		{
			// For example, two clients with only one distinct email give 1 against 2, which is
			// reported as duplicate authentication.
			if (ValidApiClients.ByUser.Keys.Select(x => x.Email).Distinct().ToList().Count !=
				ValidApiClients.ByClient.Count)
			{
				AgentLogger.AuthenticationError_DuplicateAuthentication();
				IsValid = false;
			}
		}
		if (IsValid)
		{
			// The sequence is empty when either check failed.
			yield return ValidApiClients;
		}
	}
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, ApiInfo> ByClient, ImmutableDictionary<ApiInfo, ApiClient> ByUser)
	{
		// Sorting descending on a bool puts admins first, and ties go to the earliest MemberSince;
		// the "admin" match is exact and case-sensitive.
		return ByUser
			.Select(x => new
			{
				x,
				IsAdmin = x.Key.Role!.AsText().Equals("admin")
			})
			.OrderByDescending(x => x.IsAdmin)
			.ThenBy(x => x.x.Key.MemberSince)
			.Select(x => x.x.Value)
			.ToImmutableArray();
	}
	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, ApiInfo> ByClient, ImmutableDictionary<ApiInfo, ApiClient> ByUser)
	{
		foreach ((var User, var By) in ByUser)
		{
			AgentLogger.Authenticated(x =>
				x
					.WithEmail(User.Email)
					.WithName(User.FirstName, User.LastName)
					.WithShard(default)
			);
		}
	}
	public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(ApiClientResults)
	{
	}
}
