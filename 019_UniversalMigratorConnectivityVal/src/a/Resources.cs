// Stand-in for the hidden text table Resources: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// Static class of getter-only properties that take no arguments and keep no state, so every read
/// gives the same value and members can be read in any order.
/// </summary>
internal static class Resources
{
    /// <summary>
    /// These are expression-bodied getters, not const fields, so they cannot appear where C# needs
    /// a compile-time constant, such as attribute arguments, case labels or default parameter
    /// values. Members are sorted by the number in the name, and a new one goes in at its place.
    /// </summary>
    public static string _147 => string.Empty;

    public static string _149 => string.Empty;

    public static string _151 => string.Empty;

    public static string _153 => string.Empty;

    public static string _155 => string.Empty;

    public static string _1197 => string.Empty;

    public static string _1216 => string.Empty;

    public static string _1603 => string.Empty;

    public static string _2703 => string.Empty;

    public static string _2711 => string.Empty;

    public static string _3652 => string.Empty;

    public static string _3653 => string.Empty;

    public static string _3673 => string.Empty;

    public static string _3892 => string.Empty;

    public static string _3919 => string.Empty;

    public static string _3929 => string.Empty;

    public static string _3931 => string.Empty;

    public static string _4927 => string.Empty;

    public static string _5088 => string.Empty;

    public static string _5287 => string.Empty;

    public static string _5289 => string.Empty;

    public static string _5293 => string.Empty;

    public static string _5303 => string.Empty;

    public static string _5343 => string.Empty;

    public static string _5349 => string.Empty;

    public static string _5357 => string.Empty;

    public static string _6073 => string.Empty;

    public static string _6075 => string.Empty;

    public static string _6078 => string.Empty;

    public static string _6082 => string.Empty;

    public static string _6083 => string.Empty;

    public static string _6084 => string.Empty;

    public static string _6086 => string.Empty;

    public static string _6099 => string.Empty;

    public static string _6101 => string.Empty;

    public static string _6103 => string.Empty;

    public static string _6105 => string.Empty;

    public static string _6108 => string.Empty;

    public static string _6110 => string.Empty;

    public static string _6111 => string.Empty;

    public static string _6112 => string.Empty;
}
