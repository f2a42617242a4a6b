/*
 * Lists event category summaries across pages and fetches a single event category by user id and
 * category id.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly;

public class EventCategoryEndpoint : Endpoint<EventCategorySummaryJson>
{
    public override IAsyncEnumerable<EventCategorySummaryJson> ListAsync(CancellationToken Token)
    {
        string ListUri = AbsoluteUri("event_categories");

        // EventCategoryResultJson is the page shape, so its ToImmutableArray decides where the
        // summaries come from.
        return GetPagesAsync<long, EventCategorySummaryJson,
            EventCategoryResultJson>(ListUri, Token);
    }

    /// <summary>
    /// The fetched event category.
    /// </summary>
    public async Task<EventCategoryJson> GetAsync(long UserId, long Id, CancellationToken Token)
    {
        // This single-item path is scoped under the user, unlike the list path.
        string Uri = AbsoluteUri($"users/{UserId}/event_categories/{Id}");

        return await GetJsonAsync<EventCategoryJson>(Uri, Token).DefaultAwait();
    }
}
