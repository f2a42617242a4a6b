/*
 * Pages through CustomPropertyJson records at the path given by __.us().
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

public class EmailPropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.us());
}
