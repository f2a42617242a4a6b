/*
 * Four authentication agents, each yielding ApiClient objects from a different credential source:
 * configured access tokens, ready-made ApiClients, an interactive browser login and configured
 * refresh tokens. Each agent pairs a GetContextsAsync that lists its credentials with a
 * GetClientAsync that turns one such credential into a client or null. Settings arrive through
 * required init-only properties whose getters are protected, so only the agent and its subclasses
 * read them. The token and browser agents delegate the actual login to AuthenticationAgentHelpers,
 * passing along the configured shard and application.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.DocuWare.Agents;

/// <summary>
/// Uses each configured access token as a context and exchanges it for a client through
/// AccessTokenAuthenticationAsync.
/// </summary>
public class AccessTokenAuthenticationAgent
    : AuthenticationAgentBase<
        string
        , ApiClient
        , Include_All
        , NoAgentArgs
    >
{
    public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
    public required Authorization_Shard<Shard?> Authorization_Shard { protected get; init; }
    public required Authorization_Browser_Application<ApiClientApplication?> Authorization_Browser_Application { protected get; init; }

    /// <summary>
    /// Cancellation is applied to the token sequence before it is exposed as an async stream.
    /// </summary>
    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
        => Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// Shard and application values are forwarded as they are, even when null.
    /// </summary>
    protected override Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token)
        => AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(AgentLogger, Authorization_Browser_Application.Value, Authorization_Shard.Value, Context, Token);
}

/// <summary>
/// Passes pre-built ApiClients straight through. No login or network call happens here.
/// </summary>
public class ApiClientAuthenticationAgent
    : AuthenticationAgentBase<
        ApiClient
        , ApiClient
        , Include_All
        , NoAgentArgs
    >
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        => Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// The method is async with no await, so it simply wraps the given client in a completed task.
    /// </summary>
    protected override async Task<ApiClient?> GetClientAsync(ApiClient Context, CancellationToken Token)
        => Context;
}

/// <summary>
/// Performs a single browser login. The context type is object because the context carries no data.
/// </summary>
public class BrowserAuthenticationAgent
    : AuthenticationAgentBase<
        object
        , ApiClient
        , Include_All
        , NoAgentArgs
    >
{
    public required Authorization_Browser Authorization_Browser { protected get; init; }
    public required Authorization_Shard<Shard?> Authorization_Shard { protected get; init; }
    public required Authorization_Browser_Application<ApiClientApplication?> Authorization_Browser_Application { protected get; init; }

    /// <summary>
    /// A single placeholder context means each enumeration leads to one browser login attempt.
    /// </summary>
    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
        => new[] { new object() }.ToAsyncEnumerable();

    /// <summary>
    /// Application, shard and UrlInvoker are asserted non-null here, and a missing Delay falls back
    /// to the engine-wide default.
    /// </summary>
    protected override async Task<ApiClient?> GetClientAsync(object Context, CancellationToken Token)
        => await AuthenticationAgentHelpers.BrowserAuthenticationAsync(
            AgentLogger
            , Authorization_Browser_Application.Value!
            , Authorization_Shard.Value!
            , Authorization_Browser.UrlInvoker!
            , Authorization_Browser.Delay == null ? MigrationEngineOptionDefaults.Authorization_Browser_Delay : Authorization_Browser.Delay.Value
            , Token
        );
}

/// <summary>
/// Uses each configured refresh token as a context and exchanges it for a client through
/// RefreshTokenAuthenticationAsync.
/// </summary>
public class RefreshTokenAuthenticationAgent
    : AuthenticationAgentBase<
        string
        , ApiClient
        , Include_All
        , NoAgentArgs
    >
{
    public required Authorization_RefreshTokens Authorization_RefreshTokens { protected get; init; }
    public required Authorization_Shard<Shard?> Authorization_Shard { protected get; init; }
    public required Authorization_Browser_Application<ApiClientApplication?> Authorization_Browser_Application { protected get; init; }

    protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token)
        => Authorization_RefreshTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// Same delegation as the access-token agent, but via the refresh-token helper.
    /// </summary>
    protected override Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token)
        => AuthenticationAgentHelpers.RefreshTokenAuthenticationAsync(AgentLogger, Authorization_Browser_Application.Value, Authorization_Shard.Value, Context, Token);
}
