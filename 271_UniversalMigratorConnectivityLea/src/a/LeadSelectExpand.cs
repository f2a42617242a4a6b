// Stand-in for the hidden text table LeadSelectExpand: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LeadDocket;

internal static class LeadSelectExpand
{
    public static string Keyword => string.Empty;

    /// <summary>
    /// The query pairs of the table; none here.
    /// </summary>
    public static (string Key, string Value)[] AllQueries => [];
}
