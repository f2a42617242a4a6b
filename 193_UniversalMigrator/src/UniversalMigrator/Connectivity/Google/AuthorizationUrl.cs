/*
 * Builds the browser consent URL for an application on its shard's auth host. Query names are the
 * identifiers themselves, for example Response_Type=Code, and the request asks for offline access
 * with a forced approval prompt. An empty string comes back when the shard is missing or the key
 * is blank.
 */
#region

using System.Collections.Immutable;

#endregion

namespace UniversalMigrator.Connectivity.Google;

public static class AuthorizationUrl
{
    public static string ForApplication(Application? Application, string? State = null)
    {
        // A null application leaves Shard null, so the result is empty; scopes are joined with
        // spaces, and none gives an empty Scope value.
        return ForApplication(
            Application?.Shard,
            Key: Application?.Key,
            RedirectUri: Application?.RedirectUri,
            Scopes: (Application?.Scopes ?? ImmutableArray<string>.Empty).JoinSpace(),
            State: State
        );
    }

    public static string ForApplication(
        Shard? Shard,
        string? Key,
        string? RedirectUri,
        string? Scopes,
        string? State = null
    )
    {
        string Url = string.Empty;

        if (Shard is not null && Key.IsNotBlank())
        {
            // A null State is sent as an empty value rather than dropped.
            Url = Shard.AuthHost.AbsoluteUri(
                Query.Path,
                Query:
                [
                    ($"{nameof(Query.Response_Type)}", $"{nameof(Query.Code)}"),
                    ($"{nameof(AuthorizationRequest.Application_Key)}", Key),
                    ($"{nameof(AuthorizationRequest.Application_RedirectUri)}", RedirectUri),
                    ($"{nameof(Query.Scope)}", Scopes),
                    ($"{nameof(Query.State)}", State ?? string.Empty),
                    ($"{nameof(Query.Access_Type)}", "offline"),
                    ($"{nameof(Query.Approval_Prompt)}", "force"),
                ]
            );
        }

        return Url;
    }

    private static class Query
    {
        public const string Path = "o/oauth2/v2/auth";
        public const string Response_Type = nameof(Response_Type);
        public const string Code = nameof(Code);

        public const string Scope = nameof(Scope);
        public const string State = nameof(State);
        public const string Access_Type = nameof(Access_Type);
        public const string Approval_Prompt = nameof(Approval_Prompt);
    }
}
