/*
 * Shared page sizes: default 100, small 10, and a single-row micro size.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

public static class TableEndpointBases
{
    public static int PageSize_Default
    {
        get;
    } = 100;

    public static int PageSize_Small
    {
        get;
    } = 10;

    public static int PageSize_Micro
    {
        get;
    } = 1;
}
