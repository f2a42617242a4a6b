using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// Pages through CustomPropertyJson records at the path given by __.ux().
/// </summary>
public class TaskEntryPropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.ux());
}
