/*
 * Resolves each authenticated API client to a scope and then to a user, and builds one results
 * record that maps clients, scopes and users to each other. InvokeInternalAsync drives the flow:
 * CreateContextAsync builds the record, then the overridable ValidateAsync and
 * PrioritizeApiClientsAsync hooks run in that order. EnsureFullyValid then applies an
 * all-or-nothing check, and the agent logs and yields the outcome. Subclasses supply scope and
 * user lookup and may add further result streams through GetResultsAsync.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Framework.Agent;
using UniversalMigrator.Agents;
namespace UniversalMigrator.Agents;

/// <summary>
/// A base class for programs that requires users to authenticate before following it's core workflow.
/// </summary>
/// <typeparam name="TUser">Initialized user entity after successful login.</typeparam>
/// <typeparam name="TApiClient">Initialized source connection after successful login.</typeparam>
/// <typeparam name="TApiClientScope">The source workfileID as parsed from the path.</typeparam>
public abstract class GetValidApiClientAgent<TUser, TApiClient, TApiClientScope, TResults, TOptions>(IEnumerable<AuthenticationAgentResults<TApiClient>> AuthenticationResults
) : AgentBase<TOptions, AgentBaseArgs>
    where TUser : class
	where TApiClient : class
	where TApiClientScope : class
	where TResults : GetValidApiClientResults<TUser, TApiClient, TApiClientScope>, new()
    where TOptions : GetValidApiClientsAgentOptions
{
    /// <summary>
    /// The successful logins
    /// </summary>
    protected ImmutableArray<AuthenticationAgentResults<TApiClient>> AuthenticationResults { get; } = [.. AuthenticationResults];


    /// <summary>
    /// Gets the scope from the client
    /// </summary>
    protected abstract Task<TApiClientScope> GetScopeAsync(TApiClient ApiClient);

    /// <summary>
    /// Gets the user information from the client
    /// </summary>
    protected abstract Task<TUser> GetUserAsync(TApiClientScope ApiClient);


    /// <summary>
    /// Validate all the users and paths
    /// </summary>
    protected virtual async Task<TResults> ValidateAsync(TResults Input, CancellationToken Token)
        => await Task.FromResult(Input);

    /// <summary>
    /// Given all results, return the "preferred/default" tenant
    /// </summary>
    protected virtual async Task<TResults> PrioritizeApiClientsAsync(TResults Input, CancellationToken Token)
        => await Task.FromResult(Input);

    /// <summary>
    /// Output details 
    /// </summary>
    protected virtual async Task LogAuthenticatedUsersAsync(TResults Context, CancellationToken Token)
    {
        // UserToClient is built with one entry per distinct non-null user, so this counts users
        // rather than clients.
        AgentLogger.Information("Successfully authenticated {count} users:", Context.UserToClient.Count);
    }
    /// <summary>
    /// Gets the results
    /// </summary>
    protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
    {
        // Gathers the client of each authentication result, in the order the results were given.
        var AllApiClients = new List<TApiClient>()
        {
            AuthenticationResults.Select(x => x.Client).WhereIsNotNull()
        };

        var Context = await CreateContextAsync(AllApiClients, Token).DefaultAwait();

        // The hooks run before EnsureFullyValid, so any change they make to All or Valid still
        // goes through the all-or-nothing check.
        var ValidContext = await ValidateAsync(Context, Token).DefaultAwait();
        ValidContext = await PrioritizeApiClientsAsync(ValidContext, Token).DefaultAwait();
        ValidContext = EnsureFullyValid(ValidContext);

        await LogAuthenticatedUsersAsync(ValidContext, Token).DefaultAwait();

        // GetResultsAsync receives both the unvalidated Context and ValidContext, so overrides can
        // tell which clients were dropped.
        var AllResults = new List<IAsyncEnumerable<object>>()
        {
            new object[] { ValidContext, ValidContext.Convert() }.ToAsyncEnumerable(),
            GetResultsAsync(Context, ValidContext, Token)
        };

        await foreach (var Item in AllResults.SelectMany().DefaultAwait())
        {
            yield return Item;
        }
    }

    /// <summary>
    /// Empties Valid when any client in All is missing from it, for example 3 clients with 2 valid
    /// gives an empty Valid. The default and map properties are left as they are. The with
    /// expression clones through the record's virtual copy, so the runtime TResults type survives
    /// the cast back.
    /// </summary>
    private TResults EnsureFullyValid(TResults Input)
    {
        var Results = Input;

        if (Results.All.Length != Results.Valid.Length)
        {
            Results = (TResults)((GetValidApiClientResults<TUser, TApiClient, TApiClientScope>)Results with { Valid = [] });
        }

        return Results;
    }
    /// <summary>
    /// Gets the results
    /// </summary>
    protected virtual IEnumerable<IAsyncEnumerable<object>> GetResultsAsync(TResults Context, TResults ValidContext, CancellationToken token)
        => [];


    /// <summary>
    /// Calls GetScopeAsync and then GetUserAsync for each client one after another, and turns the
    /// tuples into lookups, maps and the valid list. Nothing is cached, so each run queries every
    /// client again.
    /// </summary>
    private async Task<TResults> CreateContextAsync(List<TApiClient> AllApiClients, CancellationToken Token)
    {
        var ContextItems = new List<(TApiClient Client, TApiClientScope Scope, TUser User)>();

        foreach (var ApiClient in AllApiClients)
        {
            var Scope = await GetScopeAsync(ApiClient).DefaultAwait(); /* NO RESULT CACHING */
            // A user is only requested when a scope was found; otherwise the tuple keeps a null
            // user and the client cannot be valid.
            var User = Scope is not null
                ? await GetUserAsync(Scope).DefaultAwait() /* NO RESULT CACHING */
                : null;
            ContextItems.Add((ApiClient, Scope, User));
        }

        var ApiClientToScope = ContextItems.ToLookup(x => x.Client, x => x.Scope);
        var ApiClientToUser = ContextItems.ToLookup(x => x.Client, x => x.User);
        // Lookups group repeated keys, so one scope shared by two clients lists both clients.
        var ScopeToClient = ContextItems.ToLookup(x => x.Scope, x => x.Client);        

        var UserToClients = ContextItems
            .ToLookup(x => x.User, x => x.Client);

        // When the same client appears twice, only its first tuple's user and scope go into the
        // maps.
        var ApiClientToUserMap = ApiClientToUser.ToImmutableDictionary(x => x.Key, x => x.First());
        var ApiClientToScopeMap = ApiClientToScope.ToImmutableDictionary(x => x.Key, x => x.First());

        // Null users are dropped, and a user reached through clients A and B maps to A here while
        // UserToClients keeps both.
        var UserToClient = UserToClients
            .Where(x => x.Key is not null)
            .Select(x => (User: x.Key, Client: x.First()))
            .ToImmutableDictionary(x => x.User, x => x.Client);

        var AllApiClientQueryable = ImmutableArray.ToImmutableArray(AllApiClients);

        // A client is valid only when both its scope and user resolved, and input order is kept.
        var ValidApiClient = ContextItems
            .Where(x => x.Scope != null && x.User != null)
            .Select(x => x.Client);

        var ValidApiClients = ValidApiClient.ToImmutableArray();
        // The first valid client becomes the default, or null when none resolved.
        var DefaultApiClient = ValidApiClients.FirstOrDefault();
        var DefaultUser = ApiClientToUserMap.TryGetValue(DefaultApiClient, default);
        var DefaultScope = ApiClientToScopeMap.TryGetValue(DefaultApiClient, default);

        var Results = new TResults()
        {
            All = AllApiClientQueryable,
            Valid = ValidApiClients,
            DefaultClient = DefaultApiClient,
            DefaultUser = DefaultUser,
            DefaultScope = DefaultScope,
            ClientToScope = ApiClientToScopeMap,
            ClientToUser = ApiClientToUserMap,
            ClientToUsers = ApiClientToUser,
            UserToClient = UserToClient,
            UserToClients = UserToClients,
            ScopeToClients = ScopeToClient
        };

        return Results;
    }
}
