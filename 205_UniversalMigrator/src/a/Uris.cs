// Stand-in for the hidden text table Uris: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Vimeo;

internal static class Uris
{
    public static string Https => string.Empty;
}
