/*
 * Checks and orders the DropBox API clients that came out of authentication. GetUserAsync fetches
 * the account object behind one client. ValidateAsync checks the gathered ApiClientInfoResults as
 * a whole and yields them once, or not at all. PrioritizeApiClients and LogAuthenticatedUsersAsync
 * read the ByUser map, which is keyed by those account objects.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Common.DropBox.Agents;

/// <summary>
/// The user type is fixed to object, so account kinds are told apart only by their runtime type in
/// the checks and switches below.
/// </summary>
public class ApiClientInfoAgent : ApiClientInfoAgent<object, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>
{
    public ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(
        ApiClientResults)
    {
    }

    protected override async Task<object> GetUserAsync(ApiClient ApiClient)
    {
        // Any exception from the lookup is swallowed and null is returned; ret starts null, so the
        // ??= always assigns.
        object? ret = null;
        try
        {
            ret ??= await ApiClient.Users.GetCurrentUserAsync();
        }
        catch (Exception eo)
        {
            eo.Ignore();
        }

        return ret;
    }

    protected override async IAsyncEnumerable<object> ValidateAsync(ApiClientInfoResults ValidApiClients)
    {
        // The checks run in order and stop at the first failure, which logs its own error.
        var Validated = ((Func<bool>)(() =>
        {
            // All clients must share one API host; hosts differing only in letter case count as
            // the same.
            if (ValidApiClients.ByClient.Keys.Select(x => x.Shard.ApiHost).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList()
                .Count > 1)
            {
                AgentLogger.AuthenticationError_DifferentShards();
                return false;
            }

            var UserCount = ValidApiClients.ByClient.Values.OfType<CurrentUserJson>().Select(x => x).Count();
            var TeamCount = ValidApiClients.ByClient.Values.OfType<CurrentTeamJson>().Select(x => x).Count();
            // Personal and team accounts may not be mixed in one set of clients.
            if (UserCount > 0 && TeamCount > 0)
            {
                AgentLogger.Error(Strings.StringTable.GetString14());
                return false;
            }

            var EmailsBad = ValidApiClients.ByClient.Values.OfType<CurrentUserJson>().Select(x => x.Email).Distinct().ToList();
            // Distinct user emails must match the total client count: two clients signed in as the
            // same user give 1 distinct email against 2 clients, so validation fails.
            if (EmailsBad.Any() && EmailsBad.Count != ValidApiClients.ByClient.Count)
            {
                AgentLogger.AuthenticationError_DuplicateAuthentication();
                return false;
            }

            var EmailsGood = ValidApiClients.ByClient.Values.OfType<CurrentAdminJson>().Select(x => x.Email).Distinct().ToList();
            // Admin emails are held to the same rule, again compared against the count of all
            // clients.
            if (EmailsGood.Any() && EmailsGood.Count != ValidApiClients.ByClient.Count)
            {
                AgentLogger.AuthenticationError_DuplicateAuthentication();
                return false;
            }

            return true;
        }))();
        // On failure the sequence is empty, so callers get no results rather than an exception.
        if (Validated == false)
        {
            yield break;
        }
        
        yield return ValidApiClients;
    }

    protected override async Task<ImmutableArray<ApiClient>> PrioritizeApiClients(ImmutableDictionary<ApiClient, object> ByClient,
        ImmutableDictionary<object, ApiClient> ByUser)
    {
        // Every entry is paired with IsAdmin false and OrderByDescending is stable, so the output
        // keeps ByUser's enumeration order.
        return ByUser
            .Select(x => (x, IsAdmin: false))
            .OrderByDescending(x => x.IsAdmin)
            .Select(x => x.x.Value)
            .ToImmutableArray();
    }

    protected override async Task LogAuthenticatedUsersAsync(ImmutableDictionary<ApiClient, object> ByClient,
        ImmutableDictionary<object, ApiClient> ByUser)
    {
        foreach ((var by, var ApiClient) in ByUser)
        {
            // Only user and admin accounts are logged; other kinds, such as CurrentTeamJson, fall
            // through with no output.
            switch (by)
            {
                case CurrentUserJson User:
                    AgentLogger
                        .Authenticated(x => x
                            .WithEmail(User.Email)
                            .WithName(User.Name?.Given_Name, User.Name?.Surname)
                            .WithShard(ApiClient.Shard)
                            .WithAccessToken(ApiClient.AccessToken?.Access_Token));
                    break;
                case CurrentAdminJson User:
                    AgentLogger
                        .Authenticated(x => x
                            .WithEmail(User.Email)
                            .WithName(User.Name?.Given_Name, User.Name?.Surname)
                            .WithShard(ApiClient.Shard)
                            .WithAccessToken(ApiClient.AccessToken?.Access_Token));
                    break;
            }
        }
    }
}
