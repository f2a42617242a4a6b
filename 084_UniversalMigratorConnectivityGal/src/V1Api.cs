namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Values of the service's v1 API.
/// </summary>
internal static class V1Api
{
    /// <summary>The text the service puts in a result field that holds no value.</summary>
    public const string Null = "null";
}
