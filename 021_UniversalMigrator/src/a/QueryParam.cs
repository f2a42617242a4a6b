// Stand-in for the hidden text table QueryParam (the query and body keys and values, read through
// GetDescription): the original table is not in this repository, so every accessor returns
// string.Empty.
namespace UniversalMigrator.Connectivity.LollyLaw;

internal enum QueryParam
{
    All,
    FilterKey,
    Page,
    PreviewKey,
    Size,
    StatusKey,
    True,
}

internal static class QueryParamExtensions
{
    public static string GetDescription(this QueryParam This) => string.Empty;
}
