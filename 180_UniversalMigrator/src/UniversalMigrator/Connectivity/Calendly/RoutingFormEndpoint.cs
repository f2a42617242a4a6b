/*
 * Lists routing form summaries page by page from routing_forms and fetches one full routing form
 * by id from routing_forms/{Id}.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Url = System.Uri;

namespace UniversalMigrator.Connectivity.Calendly;

public class RoutingFormEndpoint : Endpoint<RoutingFormSummaryJson>
{
    public override IAsyncEnumerable<RoutingFormSummaryJson> ListAsync(CancellationToken Token)
    {
        string ListUri = AbsoluteUri($"routing_forms");

        // Pages are read as RoutingFormResultJson, whose ToImmutableArray supplies the summaries.
        return GetPagesAsync<long, RoutingFormSummaryJson,
            RoutingFormResultJson>(ListUri, Token);
    }

    public async Task<RoutingFormJson> GetAsync(long Id, CancellationToken Token)
    {
        string Uri = AbsoluteUri($"routing_forms/{Id}");

        return await GetJsonAsync<RoutingFormJson>(Uri, Token).DefaultAwait();
    }
}
