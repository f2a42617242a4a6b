/*
 * Fixed numeric country identifiers; USA returns 1 on each access.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public static class ContactCountryTypes
{
    public static long USA => 1;
}
