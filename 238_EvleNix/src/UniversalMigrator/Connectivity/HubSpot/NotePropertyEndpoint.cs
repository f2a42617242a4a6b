using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// Pages through CustomPropertyJson records at the path given by __.uu().
/// </summary>
public class NotePropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.uu());
}
