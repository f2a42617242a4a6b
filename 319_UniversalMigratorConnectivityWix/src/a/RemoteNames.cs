// Stand-in for the hidden text table RemoteNames: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Wix;

internal static class RemoteNames
{
    public static string Application => string.Empty;

    public static string Authorization_Code => string.Empty;

    public static string Campaigns => string.Empty;

    public static string Code => string.Empty;

    public static string Contacts => string.Empty;

    public static string Grant_Type => string.Empty;

    public static string Key => string.Empty;

    public static string Labels => string.Empty;

    public static string Refresh_Token => string.Empty;

    public static string Secret => string.Empty;

    public static string Token => string.Empty;
}
