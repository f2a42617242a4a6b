using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// Pages through CustomPropertyJson records at the path given by __.uv().
/// </summary>
public class PersonPropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.uv());
}
