/*
 * Lets a filter object supply its search text as a string.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public interface ISearchRequestFilter
{
    string GetSearchString();
}
