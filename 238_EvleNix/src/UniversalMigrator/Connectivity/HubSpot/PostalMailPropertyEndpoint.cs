using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// Pages through CustomPropertyJson records at the path given by __.uw().
/// </summary>
public class PostalMailPropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.uw());
}
