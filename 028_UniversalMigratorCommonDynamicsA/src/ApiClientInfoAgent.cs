using System.Collections.Immutable;
using Microsoft.Extensions.Logging;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Common.Dynamics.Agents;

/// <summary>
/// An agent that validates a set of API client credentials for Microsoft Dynamics.
/// </summary>
/// <param name="ApiClientResults">The api clients and the results of authenticating them.</param>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
    : ApiClientInfoAgent<SystemUserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(
        ApiClientResults)
{
    /// <summary>
    /// Get the current (authenticated) user.
    /// </summary>
    /// <param name="ApiClient">The client that represents the API connection.</param>
    /// <returns>The current user.</returns>
    protected override async Task<SystemUserJson> GetUserAsync(ApiClient ApiClient)
        => await ApiClient.SystemUser.GetCurrentUserAsync();

    /// <summary>
    /// Validate the result of authenticating the given <see cref="ApiClient" /> and <see cref="SystemUserJson" />.
    /// </summary>
    /// <param name="ValidApiClients">The api clients.</param>
    /// <returns>
    /// Indicates whether or not all of the parameters have been validated; and, if not, a collection of potential errors.
    /// </returns>
    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        // Connections to different hosts cannot serve one migration, so more than one distinct
        // host name, compared case-insensitively, stops validation. "Host.example" and
        // "host.EXAMPLE" count as one.
        if (ValidApiClients
            .ByClient
            .Keys
            .Select(x => x.Shard.HostName)
            .Distinct(StringComparer.InvariantCultureIgnoreCase)
            .ToList()
            .Count > 1)
        {
            // After an error is logged, the sequence ends with no result, and callers get an empty
            // enumeration rather than an exception.
            AgentLogger.AuthenticationError_DifferentShards();

            yield break;
        }

        // Every user must belong to the same organization. One shared value passes; any second
        // value fails.
        if (ValidApiClients
            .ByClient
            .Values
            .Select(x => x.OrganizationId)
            .Distinct()
            .ToList()
            .Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentOrganizations();

            yield break;
        }

        // Each connection must sign in as a different user. Two connections that share an email
        // address give fewer distinct addresses than entries, for example 2 against 3.
        if (ValidApiClients
            .ByClient
            .Values
            .Select(x => x.InternalEmailAddress)
            .Distinct()
            .ToList()
            .Count != ValidApiClients.ByClient.Count)
        {
            AgentLogger.AuthenticationError_DuplicateAuthentication();

            yield break;
        }

        // Only the input passes through, unchanged, and only after all three checks have
        // succeeded.
        yield return ValidApiClients;
    }

    /// <summary>
    /// Prioritize the given <paramref name="ByClient" /> by selecting which should be used when communicating with the
    /// API.
    /// </summary>
    /// <param name="ByClient">The API clients.</param>
    /// <param name="ByUser">The API users.</param>
    /// <returns>An array of API clients that should be tried in the given order.</returns>
    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(
        ImmutableDictionary<ApiClient, SystemUserJson> ByClient,
        ImmutableDictionary<SystemUserJson, ApiClient> ByUser)
        => ByUser
            .Select(x => new
            {
                x,
                IsAdmin = false
            })
            .OrderByDescending(x => x.IsAdmin)
            .ThenBy(x => x.x.Key.CreatedAt)
            .ThenBy(x => x.x.Key.InternalEmailAddress)
            .Select(x => x.x.Value)
            .ToImmutableArray();

    /// <summary>
    /// Log the authenticate users against the given <paramref name="ByClient" /> and <paramref name="ByUser" />.
    /// </summary>
    /// <param name="ByClient">The API clients.</param>
    /// <param name="ByUser">The API users.</param>
    protected override async Task LogAuthenticatedUsersAsync(
        ImmutableDictionary<ApiClient, SystemUserJson> ByClient,
        ImmutableDictionary<SystemUserJson, ApiClient> ByUser)
    {
        // Each signed-in user is logged once, together with the host and access token of the
        // connection that user signed in with.
        foreach (var (User, ApiClient) in ByUser)
        {
            // The access token is handed to the logger's builder here, so whatever that builder
            // writes goes to the log output.
            AgentLogger.Authenticated(x =>
                x
                    .WithEmail(User.InternalEmailAddress)
                    .WithName(User.FirstName, User.LastName)
                    .WithShard(ApiClient.Shard)
                    .WithAccessToken(ApiClient.AccessToken));
        }
    }
}
