using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public partial class Endpoint : DisplayClass
{
    #region Properties

    public required ApiClient ApiClient { get; init; }

    /// <summary>
    /// Put before a shard's host name to make an absolute address: the service is reached over
    /// HTTPS, the only scheme its secure session cookie is sent on.
    /// </summary>
    public static string ProtocolSeparator { get; } = Uri.UriSchemeHttps + Uri.SchemeDelimiter;

    #endregion

    #region Methods

    protected UriBuilder AbsoluteUriBuilder(string RelativeUri)
    {
        return new UriBuilder(AbsoluteUri(RelativeUri));
    }

    /// <summary>
    /// Relative paths resolve against the API client's base address.
    /// </summary>
    protected virtual string AbsoluteUri(string RelativeUri)
    {
        return ApiClient.AbsoluteUri(RelativeUri);
    }

    protected virtual int GetPageSize()
    {
        // Default page size for paged reads; subclasses may override it.
        return 10000;
    }

    #endregion
}
