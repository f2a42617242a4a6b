/*
 * Adapts the generic API-client info agent to SharePoint clients by overriding its per-client and
 * per-set hooks. Each client's user is read as the current user of that client's connection. A
 * validated set is passed on only when every client shares one shard URI and no two clients
 * resolve to the same email; otherwise an error is logged and nothing is yielded. Clients are then
 * ordered by their user's Id and email, and each user is logged with its shard and a masked token.
 */
using Framework;

using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Application;
using UniversalMigrator.Connectivity.Sharepoint;
using UniversalMigrator.Connectivity.Sharepoint.Playwright;
using UniversalMigrator.Connectivity.Sharepoint.Scopes;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.SharepointToTopicCenter;
using UniversalMigrator.UserInterface;
using UniversalMigrator.Web;

namespace UniversalMigrator.Common.Sharepoint.Agents;

public partial class ApiClientInfoAgent : 
    UniversalMigrator.Agents.ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
    public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : 
        base(ApiClientResults)
    {
    }

    /// <summary>
    /// Required, so every object initializer creating this agent must set it.
    /// </summary>
    public required Authorization_Scope_Lists Authorization_Scope_Lists { protected get; init; }

    protected override async Task<UserJson> GetUserAsync(ApiClient ApiClient) => 
        await ApiClient.Users.GetCurrentUserAsync(default).DefaultAwait();

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        // Shard URIs are compared ignoring case, so two clients on the same URI spelled in
        // different casing still count as one shard.
        if (ValidApiClients.
            ByClient.
            Keys.
            Select(x => x.Shard.Uri).
            Distinct(StringComparer.InvariantCultureIgnoreCase).
            ToList().
            Count > 1)
        {
            // No result is yielded on either error branch, so the sequence the caller reads ends
            // up empty.
            AgentLogger.AuthenticationError_DifferentShards();
        }
        else if (ValidApiClients.
            ByClient.
            Values.
            Select(x => x.Email).
            Distinct().
            ToList().
            Count != ValidApiClients.ByClient.Count)
        {
            // If two clients resolve to the same email, the distinct count (for example 1) falls
            // below the client count (2) and the set is rejected.
            AgentLogger.AuthenticationError_DuplicateAuthentication();
        }
        else
        {
            yield return ValidApiClients;
        }
    }

    /// <summary>
    /// IsAdmin is fixed at false, so the first sort key ties for all users. The order is decided by
    /// Id and then by Email.
    /// </summary>
    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(
        ImmutableDictionary<ApiClient, UserJson> ByClient, 
        ImmutableDictionary<UserJson, ApiClient> ByUser) =>
        ImmutableArray.
            ToImmutableArray(
                from x in
                    from x in ByUser
                    select new
                    {
                        x,
                        IsAdmin = false
                    }
                orderby
                    x.IsAdmin descending,
                    x.x.Key.Id,
                    x.x.Key.Email
                select x.x.Value);

    protected override async Task LogAuthenticatedUsersAsync(
        ImmutableDictionary<ApiClient, UserJson> ByClient, 
        ImmutableDictionary<UserJson, ApiClient> ByUser)
    {
        foreach (var (User, ApiClient) in ByUser)
        {
            // The real access token is replaced by a fixed mask so it never reaches the log
            // output.
            AgentLogger.Authenticated(x => x.
                WithEmail(User.Email).
                WithName(User.LoginName).
                WithShard(ApiClient.Shard).
                WithAccessToken("***"));
        }
    }
}
