/*
 * Builds page parameters, widening the int arguments to long.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public static class QueryParameters
{
    public static PageQueryParameters GetPage(int PageNumber, int PageSize) => new()
    {
        Page_Number  = PageNumber,
        Page_Size    = PageSize,
    };

}
