// Stand-in for the hidden text table that the email and note endpoints read by name alone (x24 … x58):
// the original table is not in this repository, so every accessor returns string.Empty.
namespace a;

internal static class HiddenText
{
    public static string x24 => string.Empty;

    public static string x26 => string.Empty;

    public static string x29 => string.Empty;

    public static string x30 => string.Empty;

    public static string x32 => string.Empty;

    public static string x33 => string.Empty;

    public static string x34 => string.Empty;

    public static string x45 => string.Empty;

    public static string x47 => string.Empty;

    public static string x57 => string.Empty;

    public static string x58 => string.Empty;
}
