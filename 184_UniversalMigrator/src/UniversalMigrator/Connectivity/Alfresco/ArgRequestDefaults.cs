/*
 * Fallback paging counts that ArgRequests.Skip and Take use when given a null count.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public static class ArgRequestDefaults
{
    public static int Skip { get; } = 0;
    public static int Take { get; } = 100;
}
