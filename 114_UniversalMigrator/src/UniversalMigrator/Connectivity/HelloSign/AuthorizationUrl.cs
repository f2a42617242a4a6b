using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HelloSign;

public static class AuthorizationUrl
{
    /// <summary>
    /// A null application passes nulls through, which yields an empty string.
    /// </summary>
    public static String ForApplication(Application Application, String? State = null) => ForApplication(Application?.Shard, Application?.Key, Application?.RedirectUri, State);

    /// <summary>
    /// Returns an empty string unless a shard, a non-blank key and a non-blank redirect address are
    /// all given.
    /// </summary>
    public static String ForApplication(Shard Shard, String? Key, String? RedirectUri, String? State = null)
    {
        var Result = String.Empty;

        if (Shard != null && Key.IsNotBlank() && RedirectUri.IsNotBlank())
            Result = Shard.AppHost.AbsoluteUri(nameof(AuthorizationRequest.Grant_Type).AsUriSegment(), new (String Name, String Value)[]
            {
                ("Response_Type", nameof(AuthorizationRequest.Code)),
                (nameof(AuthorizationRequest.Application_Key), Key ?? String.Empty),
                (nameof(AuthorizationRequest.Application_RedirectUri), RedirectUri ?? String.Empty),
                (nameof(State), State ?? String.Empty),
            });

        return Result;
    }
}
