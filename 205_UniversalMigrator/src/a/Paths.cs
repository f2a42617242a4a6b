// Stand-in for the hidden text table Paths: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Vimeo;

internal static class Paths
{
    public static string SessionTokens => string.Empty;

    public static string Tokens => string.Empty;
}
