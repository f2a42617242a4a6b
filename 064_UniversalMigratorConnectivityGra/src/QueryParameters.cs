/*
 * Supplies the "*" wildcard, used as a search term and as a select-everything list.
 */
using System.Diagnostics.CodeAnalysis;
namespace UniversalMigrator.Connectivity.Graph;
[SuppressMessage("ReSharper", "StringLiteralTypo")]
public static class QueryParameters
{
    public static string[] SelectAllProperties() => [SearchAllObjects()];
    public static string SearchAllObjects() => "*";
}
