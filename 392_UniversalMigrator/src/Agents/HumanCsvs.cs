/*
 * Reads and writes yes/no values typed by people in CSV files.
 */
using CsvHelper.Configuration.Attributes;

namespace UniversalMigrator.Agents;

public static class HumanCsvs
{
    /// <summary>
    /// Case and surrounding spaces are ignored, so " yes " is true; anything else, such as "N" or
    /// "2", is false.
    /// </summary>
    public static bool IsTrue(this string? Input)
        => Input.TrimSafe()
            .ToUpperInvariant() // Mostly, "Y" and "YES"
            .AsText()
            .Equals(["Y", "T", "1", "YES", "TRUE"])
                ? true
                : false;

    /// <summary>
    /// IsTrue upper-cases this value to "TRUE", which it accepts.
    /// </summary>
    public static string True { get; } = "True";
}
