/*
 * Checks that a set of authenticated API clients belongs together, and supplies the user lookup,
 * ordering and logging hooks of the generic client-info agent. Each client is resolved to its
 * current user. ValidateAsync then rejects the set if it spans more than one login host or more
 * than one firm, or if it repeats a user. A rejected set logs one error and yields nothing. A
 * valid set is yielded unchanged. ApiClientInfoResults wraps the generic results in a concrete
 * record type.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

public class ApiClientInfoAgent
	  : ApiClientInfoAgent<UserInfo, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
	public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(ApiClientResults) { }
	protected override async Task<UserInfo> GetUserAsync(ApiClient ApiClient) => await ApiClient.User.GetCurrentUserAsync().DefaultAwait();

	protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults Clients)
	{
		// Hosts are compared ignoring case, so two clients whose hosts differ only in letter case
		// count as one shard.
		if (Clients.ByClient.Keys.Select(x => x.Application.Shard.Host_Login).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList() is { Count: > 1 })
		{
			AgentLogger.AuthenticationError_DifferentShards();
			// Ending the iterator here leaves the caller with an empty sequence, and the later
			// checks are skipped.
			yield break;
		}

		if (Clients.ByClient.Values.Select(x => x.FirmId).Distinct().ToList() is { Count: > 1 })
		{
			AgentLogger.AuthenticationError_DifferentOrganizations();
			yield break;
		}

		// If three clients report user ids 1, 1 and 2, there are 2 distinct ids for 3 clients, so
		// the set is rejected.
		if (Clients.ByClient.Values.Select(x => x.UserId).Distinct().ToList() is var Users && Users.Count != Clients.ByClient.Count)
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			yield break;
		}

		yield return Clients;
	}

	/// <summary>
	/// Clients are ordered by their user's UserType in ascending order.
	/// </summary>
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserInfo> ByClient, ImmutableDictionary<UserInfo, ApiClient> ByUser) =>
		  (
			  from ApiClient in ByUser
			  orderby ApiClient.Key.UserType
			  select ApiClient.Value
		  ).ToImmutableArray();

	protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserInfo> ByClient, ImmutableDictionary<UserInfo, ApiClient> ByUser)
	{
		foreach (var (User, ApiClient) in ByUser)
			AgentLogger.Authenticated(x => x
				 .WithEmail(User.Email)
				.WithName(User.FirstName, User.LastName)
				 .WithShard(ApiClient.Application)
				 .WithAccessToken(ApiClient.AccessToken));
	}
}

public record ApiClientInfoResults : ApiClientInfoResults<UserInfo, ApiClient>
{
	protected override Type EqualityContract => typeof(ApiClientInfoResults);
	public ApiClientInfoResults() { }
	/// <summary>
	/// Copies every member from a generic results instance, so a base-typed result can be turned
	/// into this record type.
	/// </summary>
	public ApiClientInfoResults(ApiClientInfoResults<UserInfo, ApiClient> Results)
	{
		base.ApiClients = Results.ApiClients;
		base.ByClient = Results.ByClient;
		base.ByUser = Results.ByUser;
		base.ByClients = Results.ByClients;
		base.ByUsers = Results.ByUsers;
		base.DefaultClient = Results.DefaultClient;
		base.DefaultUser = Results.DefaultUser;
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("ApiClientInfoResults");
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
	public override int GetHashCode() => base.GetHashCode();
	/// <summary>
	/// A reference match returns true at once; otherwise the base equality decides.
	/// </summary>
	public virtual bool Equals(ApiClientInfoResults? other) => ReferenceEquals(this, other) || base.Equals(other);

	protected ApiClientInfoResults(ApiClientInfoResults original) : base(original) { }
}
