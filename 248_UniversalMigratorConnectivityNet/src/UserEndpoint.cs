/*
 * Wraps the user calls of the API host for one ApiClient: listing a repository's users, removing
 * users, looking up a user by email, and adding new or existing users. Each call builds an
 * absolute URI on ApiClient.Application.Shard.ApiHost, starts from ApiClient.AuthenticatedBuilder
 * and sends through ApiClient.DefaultSender. Adding a user takes two round trips: a POST that
 * creates or attaches the user, then a ListAsync of the repository that returns the user's entry
 * from the repository listing.
 */
using System.Web;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class UserEndpoint(ApiClient Client) : Endpoint(Client)
{
    /// <summary>
    /// Calls GetUserAsync without an Email, so the lookup path has no address segment, and any
    /// failure has already become null before ThrowIfNullAsync sees it.
    /// </summary>
    public Task<EmailUserJson> GetCurrentUserAsync(CancellationToken Token = default) => GetUserAsync(Token: Token)
        .ThrowIfNullAsync();

    public Task<UserListResponse> ListAsync(UserListRequest Request, CancellationToken Token = default)
    {
        var uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(
            $"v1/{Request.RepositoryId}/users");

        var builder = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(uri);

        return ApiClient.AcceptJsonAsync<UserListResponse>(ApiClient.DefaultSender, builder, Token).ThrowIfNullAsync();
    }

    public Task DeleteAsync(UserDeleteRequest Request, CancellationToken Token = default)
    {
        var uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(
            $"v1/{Request.RepositoryId}/users");

        // Removal is a POST with a JSON body, not an HTTP DELETE; Data goes out as false next to
        // the ids, and the response is read as a bare object that the caller never gets.
        var data = new UserDeleteRequestJson
        {
            Data = false,
            Ids = Request.Ids
        };

        var builder = ApiClient.AuthenticatedBuilder
            .HttpPost()
            .Uri(uri)
            .JsonContent(data);

        return ApiClient.AcceptJsonAsync<object>(ApiClient.DefaultSender, builder, Token);
    }

    /// <summary>
    /// This method is forgiving and doesn't throw an exception if a user is not found.  It simply returns null.
    /// </summary>
    public async Task<EmailUserJson?> GetUserAsync(string? Email = null, CancellationToken Token = default)
    {
        EmailUserJson? ret = null;

        // Every exception from the lookup, including cancellation of Token, is passed to Ignore
        // and becomes a null result, so a missing user and a failed request look the same to
        // callers.
        try { ret = await GetUserInternalAsync(Email, Token).DefaultAwait(); }
        catch (Exception ex) { ex.Ignore(); }

        return ret;
    }

    private Task<EmailUserJson> GetUserInternalAsync(string? Email, CancellationToken Token = default)
    {
        var endpoint = new[] { $"v4/users", HttpUtility.UrlEncode(Email), $"emailaddresses" }.WhereIsNotBlank().JoinPathWeb();
        var uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(endpoint);
        var builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(uri);
        return ApiClient.AcceptJsonAsync<EmailUserJson>(ApiClient.DefaultSender, builder, Token);
    }

    public async Task<UserJson> AddExistingAsync(UserAddExistingRequest Request, CancellationToken Token = default)
    {
        // The POST response is discarded; the user is re-read from the repository listing, so the
        // result is null when UserId matches no member there.
        await AddExistingInternalAsync(Request, Token).DefaultAwait();
        var user = await FindUserInRepositoryAsync(Request.UserId, Request.RepositoryId, Token).DefaultAwait();
        return user;
    }

    private Task AddExistingInternalAsync(UserAddExistingRequest Request, CancellationToken Token = default)
    {
        var uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(
            $"v1/{Request.RepositoryId}/user");

        // External is formatted by interpolation as True or False, and a null UserId is sent as an
        // empty string.
        var collection = new Dictionary<string, string>
        {
            { "save_to_ext_linked_list", "true" },
            { "user_id", Request.UserId ?? string.Empty },
            { "is_external", $"{Request.External}" }
        };

        var builder = ApiClient.AuthenticatedBuilder
            .HttpPost()
            .Uri(uri)
            .FormContent(collection);

        return ApiClient.AcceptJsonAsync<UserJson>(ApiClient.DefaultSender, builder, Token);
    }

    public Task<UserJson> AddAsync(UserAddRequest Request, CancellationToken Token = default) => V1_AddAsync(Request, Token).ThrowIfNullAsync();

    private async Task<UserJson> V1_AddAsync(UserAddRequest Request, CancellationToken Token = default)
    {
        var emailUser = await V1_AddInternalAsync(Request, Token).DefaultAwait();
        var user = await FindUserInRepositoryAsync(emailUser.Id, Request.RepositoryId, Token).DefaultAwait();
        return user!;
    }

    private async Task<UserJson?> FindUserInRepositoryAsync(string? UserId, string? RepositoryId, CancellationToken Token)
    {
        var request = new UserListRequest { RepositoryId = RepositoryId! };
        var response = await ListAsync(request, Token).DefaultAwait();
        // Internal members are searched before external ones, and the Guid text must equal UserId
        // exactly.
        var user = response.InternalMembers
            .Where(x => x.Guid.AsText().Equals(UserId))
            .FirstOrDefault() ??
        response.ExternalMembers
            .Where(x => x.Guid.AsText().Equals(UserId))
            .FirstOrDefault();
        return user;
    }

    private Task<EmailUserJson> V1_AddInternalAsync(UserAddRequest Request, CancellationToken Token = default)
    {
        var uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(
            $"v1/user");

        // Null name and email parts become empty strings; save_to_ext_linked_list negates
        // IsInternal, so an internal user sends False and an external one True, while
        // save_to_int_linked_list is always False.
        var collection = new Dictionary<string, string>
        {
            { "blind_add", Request.Data.Username ?? string.Empty },
            { "email_addr", Request.Data.Email ?? string.Empty },
            { "first_name", Request.Data.FirstName ?? string.Empty },
            { "middle_name", Request.Data.MiddleName ?? string.Empty },
            { "last_name", Request.Data.LastName ?? string.Empty },
            { "repository_id", Request.RepositoryId },
            { "save_to_ext_linked_list", $"{!Request.Data.IsInternal}" },
            { "save_to_int_linked_list", $"{false}" },
        };

        var builder = ApiClient.AuthenticatedBuilder
            .HttpPost()
            .Uri(uri)
            .FormContent(collection);

        return ApiClient.AcceptJsonAsync<EmailUserJson>(ApiClient.DefaultSender, builder, Token).ThrowIfNullAsync();
    }

    private Task<UserJson> V2_AddAsync(UserAddRequest Request, CancellationToken Token = default)
    {
        var uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(
            $"v2/{Request.RepositoryId}/users"); // POST against a v2 endpoint

        // Unlike the v1 form posts, this sends the whole Request.Data as JSON inside a DataJson
        // wrapper.
        var data = new DataJson<UserJson>(Request.Data);

        var builder = ApiClient.AuthenticatedBuilder
            .HttpPost()
            .Uri(uri)
            .JsonContent(data);

        return ApiClient.AcceptJsonAsync<UserJson>(ApiClient.DefaultSender, builder, Token).ThrowIfNullAsync();
    }
}
