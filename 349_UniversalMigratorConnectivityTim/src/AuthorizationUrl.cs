/*
 * Builds an application's authorization page URL from its shard's authorization URI, its key, its
 * first redirect URI and an optional state, URL-encoding each query value.
 */
using System;
using System.Linq;
using System.Net;

namespace UniversalMigrator.Connectivity.TimeSolv;

public static class AuthorizationUrl
{
    /// <summary>
    /// A null application or shard gives a null URI and therefore an empty result.
    /// </summary>
    public static String ForApplication(Application? Application, String? State = null) =>
        ForApplication(Application?.Shard?.AuthorizationUri(), Application?.Key, Application?.RedirectUris.FirstOrDefault(), State);

    public static String ForApplication(String? AuthorizationUri, String? Key, String? RedirectUri, String? State = null)
    {
        String ret = String.Empty;

        // Without both a base URI and a key the result is an empty string. A missing redirect or
        // state still adds its parameter, with an empty value.
        if(AuthorizationUri.IsNotBlank() && Key.IsNotBlank())
        {
            String qsKey = WebUtility.UrlEncode(Key);

            String qsRedirect = WebUtility.UrlEncode(RedirectUri);

            String qsState = WebUtility.UrlEncode(State);
            
            ret = $"{AuthorizationUri}?key={qsKey}&redirect_uri={qsRedirect}&state={qsState}";
        }

        return ret;
    }
}
