/*
 * Specializes the generic API client info agent for the case where client, user and credential are
 * all the same ApiClient type, so each client stands as its own user. Authentication results come
 * in through the constructor. Validation passes the results through unchanged, prioritizing
 * returns the clients keyed by user, and logging reports each one as authenticated. The results
 * record can be built from the generic results by copying each member.
 */
#nullable enable

using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;

namespace UniversalMigrator.Common.Quickbooks.Agents;

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) :
    ApiClientInfoAgent<ApiClient, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    /// <summary>
    /// No lookup is made: the client passed in is returned as its own user.
    /// </summary>
    protected override async Task<ApiClient?> GetUserAsync(ApiClient ApiClient) =>
        ApiClient;

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        yield return ValidApiClients;
    }

    /// <summary>
    /// Only ByUser is read here; ByClient is not used.
    /// </summary>
    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, ApiClient> ByClient, ImmutableDictionary<ApiClient, ApiClient> ByUser) =>
        ByUser.Values.ToImmutableArray();

    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, ApiClient> ByClient, ImmutableDictionary<ApiClient, ApiClient> ByUser)
    {
        foreach (var (User, _) in ByUser)
            AgentLogger.Authenticated(x => x.WithEmail($"{User}"));
    }
}

public record ApiClientInfoResults :
    ApiClientInfoResults<ApiClient, ApiClient>
{
    public ApiClientInfoResults() {}

    /// <summary>
    /// Copies each member so generic results can be returned as this concrete record.
    /// </summary>
    public ApiClientInfoResults(ApiClientInfoResults<ApiClient, ApiClient> Results)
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
