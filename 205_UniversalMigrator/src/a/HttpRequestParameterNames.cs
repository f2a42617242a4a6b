// Stand-in for the hidden text table HttpRequestParameterNames: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Vimeo;

internal static class HttpRequestParameterNames
{
    internal static class Queries
    {
        public static string Page => string.Empty;

        public static string PerPage => string.Empty;
    }
}
