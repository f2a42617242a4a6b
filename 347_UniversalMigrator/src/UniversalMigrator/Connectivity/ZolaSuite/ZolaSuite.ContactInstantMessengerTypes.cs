/*
 * Fixed numeric messenger identifiers from 1 to 7, each returned as a constant long on every
 * access.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public static class ContactInstantMessengerTypes
{
    public static long Yahoo      => 1;
    public static long Skype      => 2;
    public static long Google     => 3;
    public static long MSN        => 4;
    public static long AIM        => 5;
    public static long Other      => 6;
    public static long TollFree   => 7;
}
