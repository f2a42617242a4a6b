/*
 * Fetches users by Id and offers a shortcut for the user that the API client's access token
 * belongs to.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public class UserItemEndpoint : GetItemEndpoint<UserJson>
{
    protected override async global::System.Threading.Tasks.Task<UserJson> GetInternalAsync(string Id, global::System.Threading.CancellationToken Token)
    {
        // The Id is appended directly to a fixed path prefix, with no escaping.
        return await global::System.Threading.Tasks.AwaitExtensions.DefaultAwait(this.GetJsonAsync<UserJson>($"{HoneybookExtensions.aa.nk()}{Id}", Token));
    }

    /// <summary>
    /// Calls GetAsync with the token's UserId; if AccessToken is null, the null-forgiving access
    /// throws a NullReferenceException.
    /// </summary>
    public global::System.Threading.Tasks.Task<UserJson> GetCurrentUserAsync(global::System.Threading.CancellationToken Token = default)
    {
        return this.GetAsync(base.ApiClient.AccessToken!.UserId, Token);
    }
}
