namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

/// <summary>
/// The __metadata types of posted objects.
/// </summary>
internal static class MessageType
{
    public const string CamlQuery = "SP.CamlQuery";
}
