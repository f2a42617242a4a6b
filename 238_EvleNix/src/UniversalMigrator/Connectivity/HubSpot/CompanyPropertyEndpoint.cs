/*
 * Pages through CustomPropertyJson records at the path given by __.uq().
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

public class CompanyPropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.uq());
}
