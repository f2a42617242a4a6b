/*
 * Streams conversation-list items from the default API client.
 */
using UniversalMigrator.Common.Valravik.Agents;
using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Caching;

/// <summary>
/// Streams the matter conversations through the default API client; nothing without one.
/// </summary>
public class ConversationListApiQuery : AsyncQuery<ConversationListJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<ConversationListJson> GetValuesAsync(CancellationToken Token)
    {
        // The type pattern both tests for null and binds the local. Without a default client the
        // iterator ends at once, yielding an empty sequence.
        if (ApiClients.DefaultClient is ApiClient ApiClient)
        {
            // Items are passed on one at a time as the API listing produces them, with Token
            // forwarded to that call.
            await foreach (ConversationListJson Item in ApiClient.Conversations.ListAsync(Token).DefaultAwait())
            {
                yield return Item;
            }
        }
    }
}
