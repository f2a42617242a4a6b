/*
 * Builds the browser URL on the shard's app host that starts an OAuth authorization-code sign-in
 * for an application.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HelloSign;

public static class AuthorizationUrl
{
    /// <summary>
    /// A null Application passes nulls through, which gives an empty result.
    /// </summary>
    public static String ForApplication(Application Application, String? State = null) => ForApplication(Application?.Shard, Application?.Key, Application?.RedirectUri, State);

    public static String ForApplication(Shard Shard, String? Key, String? RedirectUri, String? State = null)
    {
        // The result stays an empty string, not null, unless a shard, a non-blank key and a
        // non-blank redirect URI are all given. A null State is sent as an empty string.
        var Result = String.Empty;

        if (Shard != null && Key.IsNotBlank() && RedirectUri.IsNotBlank())
            Result = Shard.AppHost.AbsoluteUri("oauth/authorize", new (String Name, String Value)[]
            {
                ("response_type", "code"),
                ("client_id", Key ?? String.Empty),
                ("redirect_uri", RedirectUri ?? String.Empty),
                ("state", State ?? String.Empty),
            });

        return Result;
    }
}
