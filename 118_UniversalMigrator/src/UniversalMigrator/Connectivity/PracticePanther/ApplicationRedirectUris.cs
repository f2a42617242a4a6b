namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Provides well-known application redirect URIs.
/// </summary>
public static class ApplicationRedirectUris
{
    /// <summary>
    /// Shared redirect target that can be used as an application's RedirectUri.
    /// </summary>
    public static string OAuthProxy { get; } = "https://auth-relay.example/auth/practicepanther/callback";
}
