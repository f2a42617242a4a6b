/*
 * Turns text into a small index by testing for the digits 0 to 5 in that order, not by their
 * position in the text.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public static class PacketAddressIndexes
{
    public static int Parse(string This)
    {
        if (This.Contains('0', StringComparison.InvariantCultureIgnoreCase))
        {
            return 0;
        }
        if (This.Contains('1', StringComparison.InvariantCultureIgnoreCase))
        {
            return 1;
        }
        if (This.Contains('2', StringComparison.InvariantCultureIgnoreCase))
        {
            return 2;
        }
        if (This.Contains('3', StringComparison.InvariantCultureIgnoreCase))
        {
            return 3;
        }
        if (This.Contains('4', StringComparison.InvariantCultureIgnoreCase))
        {
            return 4;
        }
        if (This.Contains('5', StringComparison.InvariantCultureIgnoreCase))
        {
            return 5;
        }
        // No digit 0 to 5 gives 0. For example, "Address 21" returns 1, because '1' is tested
        // before '2', and "Address 7" returns 0.
        return 0;
    }
}
