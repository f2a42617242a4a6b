/*
 * Builds the two token kinds. Each factory returns null (hidden by !) when its input is unusable,
 * which FromApiClientTokenAsync turns into a null client.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Security.Authorization;

public static class ApiClientTokens
{
    /// <summary>
    /// Null when BasicAuthorization.TryGetValue yields no value for the user name and password
    /// pair.
    /// </summary>
    public static BasicApiClientToken FromUser(string UserName, string Password)
    {
        BasicApiClientToken? ret = null;
        var token = BasicAuthorization.TryGetValue(UserName, Password);
        if (token != null)
        {
            ret = new()
            {
                Value   = token,
            };
        }
        return ret!;
    }

    /// <summary>
    /// Null when AccessToken is blank.
    /// </summary>
    public static BearerApiClientToken FromBearer(string AccessToken)
    {
        BearerApiClientToken? ret = null;
        if (AccessToken.IsNotBlank())
        {
            ret = new()
            {
                Value     = AccessToken
            };
        }
        return ret!;
    }
}
