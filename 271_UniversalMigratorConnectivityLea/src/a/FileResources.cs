// Stand-in for the hidden text table FileResources: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LeadDocket;

internal static class FileResources
{
    public static string Download => string.Empty;
}
