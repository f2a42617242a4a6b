namespace UniversalMigrator.Extract.CloudLex.Agents;

/// <summary>
/// Checks on the values that the service must give.
/// </summary>
internal static class Guard
{
    /// <summary>
    /// Stands in for a value that a record must carry and lacks: it throws, so the record fails
    /// instead of being extracted without it.
    /// </summary>
    public static string MissingValue() => throw new InvalidOperationException("A required value is missing.");
}
