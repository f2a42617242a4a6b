// Stand-in for the hidden text table Request (the paging parts of a request path): the original table
// is not in this repository, so every accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.ClioGrow;

internal static class Request
{
    public static string PageFragment => string.Empty;

    public static string PositionFragment => string.Empty;
}
