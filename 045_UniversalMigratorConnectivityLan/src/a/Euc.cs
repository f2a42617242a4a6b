// Stand-in for the hidden text table Euc: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LandeDex;

internal static class Euc
{
    public static string ConnId => string.Empty;

    public static string EncryptHack => string.Empty;

    public static string Query => string.Empty;

    public static string UploadUserPath => string.Empty;
}
