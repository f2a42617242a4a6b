/*
 * Obtains a bearer token by trying up to three requests in turn: an email-only authenticate call,
 * then a login POST with email and password, then the same POST with email and pin. Each later
 * step runs only while the token is still blank. The app id that the first response returns is
 * reused when the caller passed none.
 */
namespace UniversalMigrator.Connectivity.VFairs;

public class AuthenticationEndpoint: Endpoint
{
    public async Task<string> GetBearerTokenAsync(string Email, string Password, string Pin, string AppId, CancellationToken Token)
    {
        // Because the token starts as null, the email-only request always runs first.
        string BearerToken = null;
        var MyAppId = AppId;
        if (BearerToken.IsBlank())
        {
            var response1 = await GetAuthResponse1Async(Email, AppId, Token).DefaultAwait();

            BearerToken = response1?.Data?.Token;

            // A blank caller-supplied app id is replaced by the one in the email response; an app
            // id the caller gave is kept.
            if (MyAppId.IsBlank())
            {
                MyAppId = response1?.Data?.App_Id;
            }
        }

        if (BearerToken.IsBlank())
        {
            // The pin is passed as null here, so GetAuthResponse2Async leaves it out of the body.
            BearerToken = (await GetAuthResponse2Async(Email, Password, null, MyAppId, Token).DefaultAwait())?.Data?.User?.Token;
        }

        if (BearerToken.IsBlank())
        {
            // The password is passed as null here, so only the email, pin and app id are sent.
            BearerToken = (await GetAuthResponse2Async(Email, null, Pin, MyAppId, Token).DefaultAwait())?.Data?.User?.Token;
        }

        return BearerToken;
    }

    public async Task<ResponseJson<DoLoginAuthenticationJson>> GetAuthResponse2Async(string Email, string Password, string Pin, string AppId, CancellationToken Token = default)
    {
        // Entries whose value is blank are dropped before the body is built. For example, when Pin
        // is null the body carries only the user name, password and app id.
        var dictionary = new[]
            {
                (NAME_USER_NAME, Email.Coalesce()),
                (NAME_PASSWORD, Password.Coalesce()),
                (NAME_PIN, Pin.Coalesce()),
                (NAME_APP_ID, AppId ?? ENTITY.EMPTY)
            }
            .Where(X => X.Item2.IsNotBlank())
            .ToDictionary();

        var content = ApiClient.DefaultBuilder.HttpPost()
            .Uri(AbsoluteUri(PATH_API_USERS_DO_LOGIN))
            .AcceptOnlyJson()
            .JsonContent(dictionary)
            ;

        return await AcceptJsonAsync<ResponseJson<DoLoginAuthenticationJson>>(content, Token).DefaultAwait();
    }

    /// <summary>
    /// A null email or app id is sent as ENTITY.EMPTY rather than left out.
    /// </summary>
    public async Task<ResponseJson<EmailAuthenticationJson>> GetAuthResponse1Async(string Email, string AppId, CancellationToken Token = default) => 
        await GetJsonAsync<ResponseJson<EmailAuthenticationJson>>(PATH_API_USERS_AUTHENTICATE, new[]
        {
            (NAME_USER_NAME, Email ?? ENTITY.EMPTY),
            (NAME_APPID, AppId ?? ENTITY.EMPTY)
        }, Token).DefaultAwait();
}
