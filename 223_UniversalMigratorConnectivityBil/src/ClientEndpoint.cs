/*
 * Lists clients from the API's lists/clients path, paged by the base endpoint.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class ClientEndpoint
    : Endpoint<long, ClientJson>
{
    protected override Uri ListFragment() => ApiUri("lists/clients");
}
