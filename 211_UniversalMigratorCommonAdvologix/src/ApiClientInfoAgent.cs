/*
 * Adapts the generic client-info agent to Advologix clients by reading each client's current user,
 * checking the resulting set, ordering the clients and logging who authenticated. Validation stops
 * at the first failed check: clients that span more than one instance URI, or two clients that
 * resolve to the same user Id. When a check fails, no results are yielded.
 */
using UniversalMigrator.Connectivity.Advologix.Json;

namespace UniversalMigrator.Common.Advologix.Agents;

using UniversalMigrator.Agents;
using Connectivity.SalesForceBase;
using Connectivity.Advologix;
using Connectivity.Advologix.Json;
using System.Collections.Immutable;
using System.Linq;


public class ApiClientInfoAgent( IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults ) : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>( ApiClientResults )
{
	/// <summary>
	/// Each authenticated client reports its own user through the current-user call.
	/// </summary>
	protected override async Task<UserJson> GetUserAsync( ApiClient ApiClient )
	{
		return await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
	}

	protected override async IAsyncEnumerable<object> ValidateAsync( ApiClientInfoResults ValidApiClients )
	{
		var IsValid = true;

		// URIs are compared without regard to case, so two URIs that differ only in letter case
		// count as one shard.
		if ( IsValid && ValidApiClients.ByClient.Keys.Select( x => x.InstanceUris.MyUri ).Distinct( StringComparer.InvariantCultureIgnoreCase ).ToList().Count > 1 )
		{
			AgentLogger.AuthenticationError_DifferentShards();
			IsValid = false;
		}

		// Three clients with only two distinct user Ids give 2 != 3, which is reported as
		// duplicate authentication.
		if ( IsValid && ValidApiClients.ByClient.Values.Select( x => x.Id ).Distinct().ToList().Count != ValidApiClients.ByClient.Count )
		{
			AgentLogger.AuthenticationError_DuplicateAuthentication();
			IsValid = false;
		}

		// When either check fails, the enumeration ends empty.
		if ( IsValid )
			yield return ValidApiClients;
	}

	/// <summary>
	/// Active users sort before inactive ones (true before false in descending order), and ties
	/// sort by ascending Id; the clients come out in that order.
	/// </summary>
	protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients( ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser ) => ByUser
		.OrderByDescending( x => x.Key.IsActive )
		.ThenBy( x => x.Key.Id )
		.Select( x => x.Value )
		.ToImmutableArray();

	protected override async Task LogAuthenticatedUsersAsync( ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser )
	{
		foreach ( var ( User, ApiClient ) in ByUser )
			AgentLogger.Authenticated( x => x
				.WithEmail( User.Email )
				.WithName( User.FirstName, User.LastName )
				.WithShard( ApiClient.Shard )
				.WithAccessToken( ApiClient.AccessToken )
				.WithScope( ApiClient.InstanceUris ) );
	}
}

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<UserJson, ApiClient>
{
	/// <summary>
	/// Equality and type checks on this record then use the derived type rather than the generic
	/// base.
	/// </summary>
	protected override Type EqualityContract => typeof(ApiClientInfoResults);

	public ApiClientInfoResults() { }
	/// <summary>
	/// Each property is copied across, so generic base results can be re-wrapped as this Advologix
	/// type.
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
