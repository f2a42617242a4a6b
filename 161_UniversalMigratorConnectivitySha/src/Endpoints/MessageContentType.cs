namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

/// <summary>
/// Request content types.
/// </summary>
internal static class MessageContentType
{
    /// <summary>JSON whose objects carry a __metadata type, as StreamItemEndpoint posts it.</summary>
    public const string Json = "application/json;odata=verbose";
}
