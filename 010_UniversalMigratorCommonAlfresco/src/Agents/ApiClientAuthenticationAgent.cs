/*
 * Supplies authenticated Alfresco API clients and checks them before use. One agent passes
 * pre-built API clients through unchanged, while the other logs each configured user account in
 * against the configured shard. The info agent fetches the current person for each client. If the
 * clients span more than one host, or two clients resolve to the same person, it rejects the whole
 * set. Otherwise it orders the clients so that administrators come first.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Alfresco;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace UniversalMigrator.Common.Alfresco.Agents;

public class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients
    {
        protected get;
        init;
    }

    /// <summary>
    /// Each configured API client becomes one authentication context.
    /// </summary>
    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
    {
        // The context already is a client, so it is returned as is with no login step.
        return Context;
    }
}

public class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Users Authorization_Users
    {
        protected get;
        init;
    }

    public required Authorization_Shard<Shard> Authorization_Shard
    {
        protected get;
        init;
    }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
    {
        return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    }

    protected override async Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
    {
        // Every user logs in against the same shard; the null-forgiving Value requires
        // Authorization_Shard to hold a shard.
        return await AuthenticationAgentHelpers.UserAuthenticationAsync(
            AgentLogger,
            Authorization_Shard.Value!,
            Context.UserName,
            Context.Password,
            Token
        );
    }
}

public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ApiClientInfoAgent<PersonJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    public required Authorization_Scope<string> Authorization_Scope
    {
        protected get;
        init;
    }

    protected override async Task<PersonJson> GetUserAsync(ApiClient ApiClient)
    {
        return await ApiClient.CurrentPersonItem().GetAsync().DefaultAwait();
    }

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        // Host names are compared ignoring case, so clients on "HostA" and "hosta" count as one
        // shard.
        if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.ApiHost.HostName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList().Count > 1)
        {
            AgentLogger.AuthenticationError_DifferentShards();
        }
        else if (ValidApiClients.ByClient.Values.Select(x => x).Distinct().ToList().Count != ValidApiClients.ByClient.Count)
        {
            AgentLogger.AuthenticationError_DuplicateAuthentication();
        }
        else
        {
            // Results are yielded only when both checks pass; otherwise the sequence is empty.
            yield return ValidApiClients;
        }
    }

    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, PersonJson> ByClient, ImmutableDictionary<PersonJson, ApiClient> ByUser)
    {
        // Sorting on the boolean descending puts true before false, so admins lead. A person with
        // null Capabilities counts as non-admin.
        return ByUser
            .Select
            (x => (x, IsAdmin: x.Key.Capabilities?.IsAdmin ?? false))
            .OrderByDescending(x => x.IsAdmin)
            .Select(x => x.x.Value).ToImmutableArray();
    }

    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, PersonJson> ByClient, ImmutableDictionary<PersonJson, ApiClient> ByUser)
    {
        foreach (var (User, ApiClient) in ByUser)
        {
            // A person without an email is logged with an empty string.
            AgentLogger.Authenticated(x => x.WithEmail(User.Email ?? "").WithShard(ApiClient.Shard).WithAccessToken(ApiClient.AccessToken));
        }
    }
}

public record ApiClientInfoResults : UniversalMigrator.Agents.ApiClientInfoResults<PersonJson, ApiClient>
{
    public ApiClientInfoResults()
    {
    }

    /// <summary>
    /// Wraps the generic base results in this Alfresco-specific record by copying each member
    /// across.
    /// </summary>
    public ApiClientInfoResults(UniversalMigrator.Agents.ApiClientInfoResults<PersonJson, ApiClient> Results)
    {
        ApiClients = Results.ApiClients;
        ByClient = Results.ByClient;
        ByUser = Results.ByUser;
        ByClients = Results.ByClients;
        ByUsers = Results.ByUsers;
        DefaultClient = Results.DefaultClient;
        DefaultUser = Results.DefaultUser;
    }

    /// <summary>
    /// Mirrors the compiler-generated record format but prints this derived type's name around the
    /// base members.
    /// </summary>
    public override string ToString()
    {
        var sb = new System.Text.StringBuilder();
        sb.Append("ApiClientInfoResults");
        sb.Append(" { ");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public virtual bool Equals(ApiClientInfoResults? other)
    {
        // The reference check short-circuits before the base member comparison.
        return ReferenceEquals(this, other) || base.Equals(other);
    }

    /// <summary>
    /// Copy constructor that record `with` expressions use to clone an instance.
    /// </summary>
    protected ApiClientInfoResults(ApiClientInfoResults original) : base(original)
    {
    }
}
