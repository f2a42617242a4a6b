/*
 * Exposes eight named phone type codes, 1 to 8, as long properties; each getter returns a fixed
 * constant, so nothing is stored.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>   A contact phone types helper class.</summary>
public static class ContactPhoneTypes
{
    public static long Home => 1;

    public static long Business => 2;

    public static long TollFree => 3;

    public static long Mobile => 4;

    public static long Fax => 5;

    public static long Pager => 6;

    public static long Direct => 7;

    public static long Other => 8;
}
