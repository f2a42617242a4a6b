/*
 * Pages through CustomPropertyJson records at the path given by __.uo().
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.HubSpot;

public class CallPropertyEndpoint : Endpoint<CustomPropertyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri(__.uo());
}
