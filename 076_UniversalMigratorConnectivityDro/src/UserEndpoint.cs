/*
 * Looks up users on the shard API host: the current admin, the current account, or another account
 * by id. GetCurrentUserAsync tries the admin call, then the account call, through the quick sender
 * and keeps the first non-null result. The public single-call methods use the default sender
 * instead.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public class UserEndpoint : Endpoint
{
    public async Task<UserJsonBase?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        UserJsonBase? ret = null;

        // Admin comes first, so a caller that is an admin gets the admin profile. The account call
        // is the fallback.
        Func<CancellationToken, Task<UserJsonBase?>>[] functions =
        [
            async x => await GetCurrentAdminAsync(ApiClient.QuickSender, x).DefaultAwait(),
            async x => await GetCurrentAccountAsync(ApiClient.QuickSender, x).DefaultAwait()
        ];
        foreach (var function in functions)
        {
            try
            {
                // Once a result is found, later functions are not called.
                if (ret == null)
                    ret = await function(Token).DefaultAwait();
            }
            catch (Exception exception)
            {
                // Every exception is swallowed, including cancellation, so a failed attempt just
                // moves on and a total failure returns null.
                exception.Ignore();
            }
        }
        return ret;
    }

    public Task<CurrentUserJson?> GetCurrentAccountAsync(CancellationToken Token = default) => GetCurrentAccountAsync(ApiClient.DefaultSender, Token);

    public Task<CurrentAdminJson?> GetCurrentAdminAsync(CancellationToken Token = default) => GetCurrentAdminAsync(ApiClient.DefaultSender, Token);

    async Task<CurrentUserJson?> GetCurrentAccountAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, CancellationToken Token)
    {
        var uri = ShardUri(Fragments.Users_GetCurrentAccount);
        return await ApiClient.PostAsync<CurrentUserJson>(Sender: Sender, Uri: uri, Argument: null, Token: Token).DefaultAwait();
    }

    async Task<CurrentAdminJson?> GetCurrentAdminAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, CancellationToken Token)
    {
        var uri = ShardUri(Fragments.Users_GetCurrentAdmin);
        var response = await ApiClient.PostAsync<CurrentAdminJsonResponse>(Sender: Sender, Uri: uri, Argument: null, Token: Token).DefaultAwait();
        // The admin profile is nested in the reply and unwrapped here. A null reply gives null.
        return response?.Admin_Profile;
    }

    /// <summary>
    /// The id is sent as the account id field of the posted JSON argument.
    /// </summary>
    public async Task<OtherUserJson?> GetUserAsync(string Id, CancellationToken Token = default)
    {
        var uri = ShardUri(Fragments.Users_Get_Account);
        var request = new Dictionary<string, object>
        {
            [FieldNames.Account_Id] = Id,
        };
        return await ApiClient.PostAsync<OtherUserJson>(Sender: ApiClient.DefaultSender, Uri: uri, Argument: request, Token: Token).DefaultAwait();
    }
}
