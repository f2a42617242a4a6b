namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Generates ZenleVik Authorization URLs.
/// </summary>
public static class AuthorizationUrl
{
    /// <summary>
    /// Gets an URL for an application.
    /// </summary>
    public static String ForApplication(Application? Application, string? State = null)
    {
        // A null application passes nulls along, and the overload below then returns an empty
        // string.
        return ForApplication(Application?.Shard, Application?.Key, Application?.RedirectUri, State);
    }

    /// <summary>
    /// Gets an URL for an application.
    /// </summary>
    public static String ForApplication(Shard? Shard, string? Key, string? RedirectUri, string? State = null)
    {
        String result = String.Empty;

        // Without a shard or a non-blank key no URL can be formed, and an empty string is returned
        // rather than an exception.
        if (Shard is not null
            && Key.IsNotBlank())
        {
            result = Shard.AuthHost.AbsoluteUri(
                $"oauth2/auth",
                new[]
                {
                    ("response_type", OAuth2ResponseType.Code),
                    (nameof(AuthorizationRequest.Application_Key), Key),
                    (nameof(AuthorizationRequest.Application_RedirectUri), RedirectUri),
                    (nameof(State), State ?? String.Empty),
                });
        }

        return result;
    }
}
