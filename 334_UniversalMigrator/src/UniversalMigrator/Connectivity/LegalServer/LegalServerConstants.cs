namespace UniversalMigrator.Connectivity.LegalServer;

internal static class LegalServerConstants
{
    public static string HttpsScheme { get; } = Uri.UriSchemeHttps + Uri.SchemeDelimiter;

    /// <summary>
    /// The domain a bare site name is tried under; its value is not in this repository.
    /// </summary>
    public static string OmniCellDomain => string.Empty;
}
