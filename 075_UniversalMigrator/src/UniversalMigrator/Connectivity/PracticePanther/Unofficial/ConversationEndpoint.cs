/*
 * Lists conversations by pointing the inherited JSON endpoint at the shard's conversation list
 * path.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class ConversationEndpoint : JsonEndpoint<ConversationListJson>
{
    public ConversationEndpoint(ApiClient ApiClient)
        : base(ApiClient,ApiClient.Shard.ConversationListApi)
    {
    }
}
