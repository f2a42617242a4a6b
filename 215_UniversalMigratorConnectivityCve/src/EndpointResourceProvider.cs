namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// Paths of the API's resources on the shard's API host.
/// </summary>
internal static class EndpointResourceProvider
{
    /// <summary>
    /// The one resource that every GraphQL operation is posted to.
    /// </summary>
    public const string SharedData = "graphql";
}
