namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

/// <summary>
/// Query parameter names.
/// </summary>
internal static class TokenName
{
    /// <summary>The parameter alias that <see cref="EndpointPath.UserProfile"/> reads the account name from.</summary>
    public const string LoginName = "@v";
}
