/*
 * Reads the form instances of the one routing form set through RoutingFormId. It returns them
 * either as a paged list of summaries or as single instances by id. Every non-null record it
 * returns is copied with this endpoint's RoutingFormId set on it.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Url = System.Uri;

namespace UniversalMigrator.Connectivity.Calendly;

public class RoutingFormInstanceEndpoint : Endpoint<RoutingFormInstanceSummaryJson>
{
    public required long RoutingFormId { get; init; }

    /// <summary>
    /// Uses a with-copy, so the deserialized record itself is not changed; null passes through
    /// unchanged.
    /// </summary>
    protected RoutingFormInstanceJson? Customize(RoutingFormInstanceJson? Input)
        => Input is null ? Input : Input with {RoutingFormId = RoutingFormId};

    protected RoutingFormInstanceSummaryJson? Customize(RoutingFormInstanceSummaryJson? Input)
        => Input is null ? Input : Input with {RoutingFormId = RoutingFormId};

    public override IAsyncEnumerable<RoutingFormInstanceSummaryJson> ListAsync(CancellationToken Token)
    {
        string ListUri = AbsoluteUri($"routing_forms/{RoutingFormId}/form_instances");

        // Pages use the collection shape. After the form id is set, null items are dropped from
        // the stream.
        return GetPagesAsync<long, RoutingFormInstanceSummaryJson,
            CollectionResponseJson<RoutingFormInstanceSummaryJson>>(ListUri, Token)
            .Select(Customize).WhereIsNotNull();
    }

    public async Task<RoutingFormInstanceJson> GetAsync(long Id, CancellationToken Token)
    {
        string Uri = AbsoluteUri($"routing_forms/{RoutingFormId}/form_instances/{Id}");

        var JsonOutput = await GetJsonAsync<RoutingFormInstanceJson>(Uri, Token).DefaultAwait();

        // A null response stays null here.
        return Customize(JsonOutput);
    }
}
