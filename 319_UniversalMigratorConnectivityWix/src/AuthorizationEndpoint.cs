/*
 * Exchanges an authorization code or a refresh token for an OAuth grant by posting the
 * application's key, secret and grant fields as JSON to the shard's token path. Both public entry
 * points build a field dictionary and hand it to one shared sender. That sender returns null,
 * without sending or throwing, when input is missing, and also when no access token comes back.
 */
namespace UniversalMigrator.Connectivity.Wix;

public static class AuthorizationEndpoint
{
    public static Task<OAuthGrantResponse?> AuthorizeAsync(Application? Application, string Code,
        CancellationToken Token = default!)
    {
        Dictionary<string, string?> args = new()
        {
            [RemoteNames.Key] = Application?.Key,
            [RemoteNames.Secret] = Application?.Secret,
            [RemoteNames.Grant_Type] = RemoteNames.Authorization_Code,
            [RemoteNames.Code] = Code
        };
        return InvokeAsync(Application, args, Token);
    }

    public static Task<OAuthGrantResponse?> RefreshAsync(Application? Application, OAuthGrantResponse? RefreshToken,
        CancellationToken Token = default!)
    {
        // Unwraps the refresh token from an earlier grant; a null grant passes null on, which the
        // shared sender then treats as a blank field.
        return RefreshAsync(Application, RefreshToken?.Refresh_Token, Token);
    }

    public static Task<OAuthGrantResponse?> RefreshAsync(Application? Application, string? RefreshToken,
        CancellationToken Token = default!)
    {
        Dictionary<string, string?> args = new()
        {
            [RemoteNames.Key] = Application?.Key,
            [RemoteNames.Secret] = Application?.Secret,
            [RemoteNames.Grant_Type] = RemoteNames.Refresh_Token,
            [RemoteNames.Refresh_Token] = RefreshToken
        };
        return InvokeAsync(Application, args, Token);
    }
    
    private static async Task<OAuthGrantResponse?> InvokeAsync(Application? Application, Dictionary<string, string?> Args,
        CancellationToken Token = default!)
    {
        OAuthGrantResponse? ret = null;

        // Skips the request and returns null when the application is null or any field, including
        // the code or refresh token, is blank.
        if (Application is not null && Args.Where(x => x.Value.IsBlank()).IsEmpty())
        {
            var endpoint = "https://" + Application.Shard.HostName + RemoteNames.Token;

            var sender = HttpRequestMessageSenders.SendUsingHttpClient();

            var message = new HttpRequestMessageBuilder()
                .HttpPost()
                .Uri(endpoint)
                .JsonContent(Args);
            
            // Expiry is stamped locally as two minutes from now, taken before the request is sent,
            // and it replaces any Expires_At the response carried.
            var Expires_At = DateTimeOffset.Now.AddMinutes(2);
            var result = await (await sender.SendAsync(message).DefaultAwait()).Content
                .ReadAsJsonAsync<OAuthGrantResponse>(ConfiguredJsonSerializers.Default, Token)
                .DefaultAwait();
            if (result is { } response)
            {
                response = response with { Expires_At = Expires_At };
                // A grant without an access token counts as a failure and leaves the result null.
                if (response.Access_Token.IsNotBlank())
                {
                    ret = response;
                }
            }
        }

        return ret;
    }
}
