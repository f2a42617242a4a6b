// Stand-in for the hidden text table RequestOrangeQuitar: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LeadDocket;

internal static class RequestOrangeQuitar
{
    public static string SortKeyword => string.Empty;

    public static string LimitKeyword => string.Empty;

    public static string PageKeyword => string.Empty;
}
