/*
 * Expands communication threads into full conversations. Each entry from the Cache query supplies
 * a Mail_Msg_Id, whose conversation is fetched and its messages yielded.
 */
namespace UniversalMigrator.Common.CloudLex.Caching;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

public class CommunicationApiQuery : ApiQuery<CommunicationJson>
{
    public required CommunicationStackApiQuery Cache { protected get; init; }

    protected override IAsyncEnumerable<CommunicationJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
    {
        // DistinctBy keeps only the first message per Mail_Msg_Id, so a message that appears in
        // two fetched conversations is yielded once.
        return GetValuesInternalAsync(ApiClient, User, Token).DistinctBy(x => x.Mail_Msg_Id);
    }

    protected async IAsyncEnumerable<CommunicationJson> GetValuesInternalAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
    {
        await foreach (var Thread in Cache.DefaultAwait())
        {
            // Conversations are requested one thread at a time, each awaited before the next.
            var Conversation = await ApiClient.Communication.GetConversationAsync(Thread.Mail_Msg_Id, Token).DefaultAwait();

            foreach (var Message in Conversation.EmptyIfNull())
            {
                yield return Message;
            }
        }
    }
}

public class CommunicationStackApiQuery : ApiQuery<CommunicationJson>
{
    protected override IAsyncEnumerable<CommunicationJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
    {
        // Lists all communications, copying the query with its Threads set to
        // AgentConcurrency.WebRequests.
        return ApiClient.Communication.GetQueryAsync() with { Threads = AgentConcurrency.WebRequests };
    }
}
