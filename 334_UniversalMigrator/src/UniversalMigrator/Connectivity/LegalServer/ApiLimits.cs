/*
 * Shared paging limits: pages hold at most 100 items, numbered from 1.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public static class ApiLimits
{
    public const int Page_Size_Max = 100;
    public const int Page_First = 1;
}
