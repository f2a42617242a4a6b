namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Texts the records start with.
/// </summary>
internal static class StringResources
{
    /// <summary>The value a string field holds until one is given (the original value is not known; empty is used).</summary>
    public const string DefaultText = "";

    /// <summary>The activity status of an active contact or matter.</summary>
    public const string ActiveStatus = "Active";
}
