using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// Pages through CustomPropertyJson records at the path given by __.ut().
/// </summary>
public class MeetingPropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.ut());
}
