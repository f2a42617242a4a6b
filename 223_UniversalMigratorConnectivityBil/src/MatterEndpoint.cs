/*
 * Lists matters from the API's lists/matters path, paged by the base endpoint with the default
 * ordering.
 */
using System.Collections.Immutable;
using System.Net.Http;
using UriBuilder = System.UriBuilder;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class MatterEndpoint
    : Endpoint<long, MatterJson>
{
    protected override Uri ListFragment() => ApiUri("lists/matters");
}
