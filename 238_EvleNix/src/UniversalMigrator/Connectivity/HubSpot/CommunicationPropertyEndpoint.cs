/*
 * Pages through CustomPropertyJson records at the path given by __.up().
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

public class CommunicationPropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.up());
}
