/*
 * Loads conversation messages one conversation at a time, taking the ids already cached by the
 * ConversationSynchronizer's Conversations endpoint and running one filtered initialization per
 * id, so messages are fetched only for conversations in that cache when this runs.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Json.Requests;
using CYNOVIA.Clio.Entities.Json.Responses;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;

namespace UniversalMigrator.Common.Clio.Agents;

public class ConversationMessageSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, ConversationMessageJson, ConversationMessageStorage>(ApiClientResults, Logger)
{
    public required ConversationSynchronizer Conversations 
    {
        protected get;
        init;
    }
    
    protected override async Task InitializeAsync()
    {
        // If Conversations.ApiClient is null the pattern fails and no messages are loaded.
        if (Conversations.ApiClient is { Conversations: var Endpoint })
        {
            var CachedConversations = await Endpoint.Cache.WhereBaseAsync();
            foreach (long ConversationId in CachedConversations.Keys)
            {
                // Each cached id gets its own single-filter request; three cached ids lead to
                // three calls.
                ConversationIdFilterRequestJson[] Filter = [FilterRequests.ConversationId(ConversationId)];
                await InitializeAsync(x => x.ConversationMessages, Filter);
            }
        }
    }
}
