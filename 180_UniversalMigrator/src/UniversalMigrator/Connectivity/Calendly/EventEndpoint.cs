/*
 * Streams events from the path held in EventUri, page by page, reading each page as
 * EventResultJson and yielding its events.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly;

public class EventEndpoint : Endpoint<EventJson>
{
    public override IAsyncEnumerable<EventJson> ListAsync(CancellationToken Token)
    {
        string ListUri = AbsoluteUri(EventUri);

        return GetPagesAsync<long, EventJson,
            EventResultJson>(ListUri, Token);
    }
}
