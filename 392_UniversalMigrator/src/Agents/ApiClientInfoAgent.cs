/*
 * Turns the outcome of earlier authentication steps into a results object that maps API client
 * scopes to users in both directions. Each authenticated client is converted to a scope by
 * GetScopeAsync, and GetUserAsync then resolves a user for that scope. The scope/user pairs are
 * grouped both ways, and one-to-one dictionaries are filled only when the pairing is unambiguous.
 * PrioritizeApiClients then orders the scopes, and the first becomes the default. The results pass
 * through ValidateAsync, whose items are yielded, and a log summary follows.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Agents;

public abstract class ApiClientInfoAgent<TUser, TApiClient, TApiClientScope, TResults, TOptions>(IEnumerable<AuthenticationAgentResults<TApiClient>> ApiClientResults) : AgentBase<TOptions, AgentBaseArgs>
    where TUser : class
    where TApiClient : class
    where TApiClientScope : class
    where TResults : ApiClientInfoResults<TUser, TApiClientScope>, new()
    where TOptions : ApiClientInfoAgentOptions
{
    protected ImmutableArray<AuthenticationAgentResults<TApiClient>> ApiClientResults { get; } = [.. ApiClientResults];

    protected abstract Task<TUser?> GetUserAsync(TApiClientScope ApiClient);

    protected override async IAsyncEnumerable<object?> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
    {
        List<TApiClient> Clients = [];
        // Clients are gathered only when every provider succeeded with a non-null client, so a
        // single failure leaves the list empty and no sessions are built.
        if (ApiClientResults.Any(x => !x.Success || x.Client is null))
        {
            AgentLogger.Information("Some authentication providers failed");
        }
        else
        {
            Clients.Add(ApiClientResults.Select(x => x.Client).WhereIsNotNull());
        }

        List<(TApiClientScope? ApiClient, TUser? User)> Sessions = [];
        foreach (TApiClient ApiClient in Clients)
        {
            TApiClientScope? Scope = await GetScopeAsync(ApiClient).DefaultAwait();
            // A null scope skips the user lookup and records a null user.
            TUser? User = Scope is not null ? await GetUserAsync(Scope).DefaultAwait() : null;
            Sessions.Add((Scope, User));
        }

        ILookup<TApiClientScope, TUser?> ByClients = Sessions.ToLookup(x => x.ApiClient, x => x.User);
        ILookup<TUser?, TApiClientScope> ByUsers = Sessions.ToLookup(x => x.User, x => x.ApiClient);
        ImmutableDictionary<TApiClientScope, TUser?> ByClient = ImmutableDictionary<TApiClientScope, TUser?>.Empty;
        ImmutableDictionary<TUser, TApiClientScope?> ByUser = ImmutableDictionary<TUser, TApiClientScope?>.Empty;
        // Lookup counts include any null-key group. For example, two clients resolving to the same
        // user give ByUsers one group against two clients, so both dictionaries stay empty while
        // the lookups still hold the sessions.
        if (ByClients.Count == Clients.Count && ByClients.Count == ByUsers.Count)
        {
            // Also requires no null scope and no null user, so each First() below picks a key's
            // only partner.
            if (!ByClients[null!].Any() && !ByUsers[null].Any())
            {
                ByClient = (from x in ByClients where x.Key is not null let V = (ApiClient: x.Key, User: x.First()) select V).ToImmutableDictionary(x => x.ApiClient, x => x.User);
                ByUser = (from x in ByUsers where x.Key is not null let V = (User: x.Key!, ApiClient: x.First()) select V).ToImmutableDictionary(x => x.User, x => x.ApiClient);
            }
        }

        ImmutableArray<TApiClientScope> ApiClients = await PrioritizeApiClients(ByClient, ByUser).DefaultAwait();
        // The default is the first scope in priority order, or null when none remain.
        TApiClientScope? DefaultClient = ApiClients.FirstOrDefault();
        TUser? DefaultUser = ByClient.TryGetValue(DefaultClient!, default(TUser));
        TResults Results = new()
        {
            ApiClients = ApiClients,
            DefaultClient = DefaultClient,
            DefaultUser = DefaultUser,
            ByUser = ByUser,
            ByClient = ByClient,
            ByUsers = ByUsers,
            ByClients = ByClients,
        };

        // The base ValidateAsync yields only the results object itself.
        await foreach (object? Item in ValidateAsync(Results).DefaultAwait())
        {
            yield return Item;
        }

        // Logging happens only when at least one session was recorded.
        if (Results.ByClients.Any())
        {
            await LogAuthenticatedUsersAsync(ByClient, ByUser).DefaultAwait();
        }
    }

    protected virtual async IAsyncEnumerable<object?> ValidateAsync(TResults Clients)
    {
        yield return Clients;
    }

    protected virtual async Task LogAuthenticatedUsersAsync(ImmutableDictionary<TApiClientScope, TUser?> ByClient, ImmutableDictionary<TUser, TApiClientScope?> ByUser)
    {
        AgentLogger.Information("Successfully authenticated {count} users:", ByUser.Count);
    }

    protected virtual async Task<ImmutableArray<TApiClientScope>> PrioritizeApiClients(ImmutableDictionary<TApiClientScope, TUser?> ByClient, ImmutableDictionary<TUser, TApiClientScope?> ByUser)
    {
        // Keeps dictionary key order, so the array is empty whenever the one-to-one check failed.
        return [.. ByClient.Keys];
    }

    protected virtual async Task<TApiClientScope?> GetScopeAsync(TApiClient ApiClient)
    {
        // Works only when the client object is already a scope instance, and throws
        // NotImplementedException otherwise.
        return ApiClient as TApiClientScope ?? throw new NotImplementedException();
    }
}
