/*
 * Checks FenviRex API clients after authentication. Each client's current user is fetched, and the
 * set is rejected unless all clients share one endpoint and one org key and belong to distinct
 * users. Accepted clients are then ordered, and each user is logged.
 */
using System.Collections.Immutable;
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.FenviRex.Agents;

public class ApiClientInfoAgent : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
  public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
    : base(ApiClientResults) { }

  protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient) => await ApiClient.User.GetCurrentUserAsync();

  protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
  {
    // Endpoints compare case-insensitively, so "Host" and "host" count as one. A second distinct
    // value logs the error and ends the sequence without yielding any results.
    if ((from x in ValidApiClients.ByClient.Keys
         select x.ApiEndpoint).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
    {
      AgentLogger.AuthenticationError_DifferentShards();
      yield break;
    }
    if ((from x in ValidApiClients.ByClient.Keys
         select x.OrgKey).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
    {
      AgentLogger.AuthenticationError_DifferentOrganizations();
      yield break;
    }

    // User Ids must be unique across clients. Two clients both signed in as user 7 give one
    // distinct Id against a client count of two, which is reported as duplicate authentication.
    if ((from x in ValidApiClients.ByClient.Values
         select x.Id).Distinct().ToList() is List<long> users &&
      users.Count != ValidApiClients.ByClient.Count)
    {
      AgentLogger.AuthenticationError_DuplicateAuthentication();
      yield break;
    }

    yield return ValidApiClients;
  }

  /// <summary>
  /// Puts users with authority first, then active users, then orders by email ascending. For
  /// example, an inactive user with authority still comes before an active user without it.
  /// </summary>
  protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser) =>
    ByUser
      .OrderByDescending(x => x.Key.HasAuthority)
      .ThenByDescending(x => x.Key.IsActive)
      .ThenBy(x => x.Key.EmailAddress)
      .Select(x => x.Value)
      .ToImmutableArray();

  protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, UserJson> ByClient, ImmutableDictionary<UserJson, ApiClient> ByUser)
  {
    foreach (var (User, ApiClient) in ByUser)
      AgentLogger
        .Authenticated(x => x
          .WithEmail(User.EmailAddress)
          .WithShard(ApiClient.Application?.Shard?.HostName)
          .WithScope(ApiClient.ApiEndpoint)
        );
  }
}
