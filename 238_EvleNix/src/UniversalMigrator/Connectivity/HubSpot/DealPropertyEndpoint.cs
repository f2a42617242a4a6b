/*
 * Pages through CustomPropertyJson records at the path given by __.ur().
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

public class DealPropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.ur());
}
