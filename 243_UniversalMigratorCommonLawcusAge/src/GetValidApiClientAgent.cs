/*
 * Chooses which authenticated API clients to use and which team scope applies, on top of a generic
 * base agent. GetScopeAsync finds each client's scope from the requested Scope value. If no value
 * is given, it falls back to the client's only scope. ValidateAsync rejects the set when clients
 * are on different shard hosts, when one email is authenticated more than once, or when the
 * default scope is missing or absent from some token; any rejection empties Valid.
 * PrioritizeApiClientsAsync orders clients by role and picks the default client, user and scope.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Common.Lawcus.Agents;

public class GetValidApiClientAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) 
    : GetValidApiClientAgent<UserJson, ApiClient, ApiClientScope, GetValidApiClientResults, GetValidApiClientsAgentOptions>(ApiClientResults)
{

    /// <summary>
    /// Requested team name. When it is blank, GetScopeAsync accepts a client that has exactly one
    /// scope.
    /// </summary>
    public required Authorization_AccountId Scope { protected get; init; }

    protected override async Task<UserJson> GetUserAsync(ApiClientScope Scope)
    {
        var ret = await Scope.User.GetCurrentUserAsync();
        return ret;
    }
    
    protected override async Task<ApiClientScope?> GetScopeAsync(ApiClient ApiClient)
    {
        ApiClientScope? ret = null;
        // An exact lookup by the requested team name wins; for example, Scopes {A, B} with Scope A
        // gives A.
        if(ApiClient.Scopes.TryGetValue(Scope.TryGetValue(), null) is { } scope)
        {
            ret = scope;
        }
        else
        {
            // With no name given and Scopes {A}, A is used; with {A, B} the result stays null.
            if(Scope.TryGetValue().IsBlank() && ApiClient.Scopes.Count == 1)
                if(ApiClient.Scopes.Values.FirstOrDefault() is { } @as)
                {
                    ret = @as;
                }
        }
        
        return ret;

    }
    protected override async Task<GetValidApiClientResults> ValidateAsync(GetValidApiClientResults Input, CancellationToken Token)
    {
        var ret = await base.ValidateAsync(Input, Token);
        var ok = true;
        var need_information = false;
        if (ok)
        {
            // Host names are compared without case, so x.com and X.COM count as one shard.
            if(Input.Valid.Select(x => x.Shard.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
            {
                AgentLogger.AuthenticationError_DifferentShards();
                ok = false;
            }
        }
        // Three clients with emails a, A and b form two groups; 2 differs from 3, so validation
        // fails.
        if (ok)
        {
            // check for the same user authenticated with multiple clients
            if(Input.Valid.GroupBy(x => Input.ClientToUser.TryGetValue(x, null)?.Email, StringComparer.InvariantCultureIgnoreCase).ToList().Count != Input.Valid.Length)
            {
                AgentLogger.AuthenticationError_DuplicateAuthentication();
                ok = false;
            }
        }
        // A null DefaultScope stops validation and sets need_information, so the team names are
        // listed below.
        if (ok && Input.DefaultScope == null)
        {
            need_information = true;
            AgentLogger.Warning("No scope specified and multiple teams available.");
            ok = false;
        }
        // A client fails here if its access token is null or its Teams list lacks the default
        // scope name, compared without case; the ?? true turns a null token into a failure.
        if (ok && Input.Valid.ToList().Where(x => !x.AccessToken?.Teams.EmptyIfNull().Contains(Input.DefaultScope?.Scope, StringComparer.InvariantCultureIgnoreCase) ?? true).Any())
        {
            need_information = true;
            AgentLogger.Warning("Scope {Scope} was not available in some users.", Scope.Value);
            ok = false;
        }
        if (need_information)
        {
            // Lists each distinct team name across all clients, including invalid ones, so a scope
            // can be chosen.
            foreach(var scope in Input.All.SelectMany(x => x.Scopes?.Keys.EmptyIfNull() ?? Array.Empty<string>()).Distinct().ToList())
            {
                AgentLogger.Information("Team Name: {Team}", scope);
            }
        }
        if (!ok)
        {
            // Only Valid is cleared; the rest of the base result is kept.
            ret = ret with { Valid = ImmutableArray<ApiClient>.Empty};
        }
        return ret;
    }
    protected override IEnumerable<IAsyncEnumerable<object>> GetResultsAsync(GetValidApiClientResults Context, GetValidApiClientResults ValidContext, CancellationToken token)
    {

        List<IAsyncEnumerable<object>> ret = new();
        // Base results come first, then the team names yielded by GetMyResultsAsync as account
        // ids.
        ret.Add(base.GetResultsAsync(Context, ValidContext, token));
        ret.Add(GetMyResultsAsync(Context, ValidContext, token));
        return ret;

    }
    protected async IAsyncEnumerable<object> GetMyResultsAsync(GetValidApiClientResults Context, GetValidApiClientResults<UserJson, ApiClient, ApiClientScope> ValidContext, CancellationToken Token)
    {
        foreach(var scope in Context.All.SelectMany(x => x.Scopes?.Keys.EmptyIfNull() ?? new string[] {}).Distinct())
        {
            yield return new Authorization_AccountId(){ Value = scope};
        }
    }
    
    protected override async Task<GetValidApiClientResults> PrioritizeApiClientsAsync(GetValidApiClientResults Input, CancellationToken Token)
    {
        var ret = await base.PrioritizeApiClientsAsync(Input, Token);
        // The constant first key leaves the order to the later keys: Administrator first, then
        // Facility_Administrator, then ascending user Id. For example, [Member id 1, Administrator
        // id 5] becomes [id 5, id 1].
        var @as = ret.Valid.Select(x => new { x, User = ret.ClientToUser.TryGetValue(x, null) }).OrderBy(x => false).ThenByDescending(x => x.User.Role.AsText().Equals("Administrator")).ThenByDescending(x => x.User.Role.AsText().Equals("Facility_Administrator")).ThenBy(x => x.User.Id).Select(x => x.x).ToImmutableArray();

        // The first client after sorting becomes the default, and its user and scope come from the
        // shared lookup maps.
        var DefaultClient = @as.FirstOrDefault();
        var DefaultUser = ret.ClientToUser.TryGetValue(DefaultClient, null);
        var DefaultScope = ret.ClientToScope.TryGetValue(DefaultClient, null);
        ret = ret with { Valid = @as, DefaultClient = DefaultClient, DefaultUser = DefaultUser, DefaultScope = DefaultScope};
        return ret;
    }

    protected override async Task LogAuthenticatedUsersAsync(GetValidApiClientResults Context, CancellationToken Token)
    {
            // Writes one log entry per user and client pair, with shard, access token and scopes.
            foreach (var (User, ApiClient) in Context.UserToClient)
            {
                AgentLogger.Authenticated(x => x
                    .WithEmail(User.Email)
                    .WithName(User.First_Name, User.Last_Name)
                    .WithShard(ApiClient.Shard)
                    .WithAccessToken(ApiClient.AccessToken)
                    .WithScope(ApiClient.Scopes)
                );
            }

    }


}
