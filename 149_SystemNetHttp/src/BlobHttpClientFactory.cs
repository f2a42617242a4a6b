namespace System.Net.Http;

/// <summary>
/// Clients for moving file contents (documents), where one transfer may outlast any fixed limit.
/// </summary>
public static class BlobHttpClientFactory
{
    /// <summary>
    /// A client with the usual handler defaults and no overall timeout.
    /// </summary>
    public static HttpClient Create()
    {
        var Target = HttpClientFactory.Create();

        Target.Timeout = TimeSpans.Infinite;

        return Target;
    }
}
