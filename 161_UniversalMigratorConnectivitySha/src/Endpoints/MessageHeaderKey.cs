namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;

/// <summary>
/// Request header names.
/// </summary>
internal static class MessageHeaderKey
{
    /// <summary>
    /// The header that carries the form digest (<see cref="PostTokenJson.FormDigestValue"/>) with a
    /// post; the name in the code does not say so, its value does.
    /// </summary>
    public const string ContentLength = "X-RequestDigest";
}
