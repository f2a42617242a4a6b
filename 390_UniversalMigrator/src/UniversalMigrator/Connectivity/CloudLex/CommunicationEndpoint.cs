/*
 * Fetches mail messages from the shard's first API host. GetQueryAsync builds a
 * ConcurrentPageWalker whose page callback forwards the walker's page number, page size and token
 * to GetPageAsync. GetPageAsync POSTs a fixed inbox filter as JSON to the all-list path.
 * GetConversationAsync GETs one conversation by id. Both return the Mails array of the response,
 * or null when the response itself is null.
 */
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.CloudLex;

public class CommunicationEndpoint : Endpoint<CommunicationJson>
{
    public ConcurrentPageWalker<CommunicationJson> GetQueryAsync() => new ConcurrentPageWalker<CommunicationJson>()
    {
        GetPageAsync = async x =>
        {
            // A null result from GetPageAsync is passed on as null Values rather than as an empty
            // array.
            ImmutableArray<CommunicationJson>? Values = await this.GetPageAsync(x.Page, x.PageSize, x.Token);

            return new()
            {
                Values = Values
            };
        }
    };

    public async Task<ImmutableArray<CommunicationJson>?> GetConversationAsync(long Id, CancellationToken Token = default)
    {
        string Uri = this.ApiClient.Shard.ApiHost1!.AbsoluteUri($"ajax/mail/conversation/{Id}");

        CommunicationPageJson? Value = await this.GetJsonAsync<CommunicationPageJson>(this.ApiClient.DefaultSender, Uri, Token).DefaultAwait();

        return Value?.Mails;
    }

    public async Task<ImmutableArray<CommunicationJson>?> GetPageAsync(long Page, long PageSize, CancellationToken Token = default)
    {
        // The request's "from" is the page index plus one and is not multiplied by PageSize: Page
        // 2 with PageSize 50 sends from 3.
        long From = Page + 1;

        Dictionary<string, object> Requests = new()
        {
            ["document_bubble"] = 0,
            ["document_viewer"] = 0,
            ["doc_type"] = 0,
            ["exceptIds"] = Array.Empty<object>(),
            ["from"] = From,
            ["length"] = PageSize,
            ["search_term"] = string.Empty,
            ["thread_id"] = 0,
            ["thread_type"] = "inbox",
            ["time_keyword"] = string.Empty,
            ["timezone"] = 15,
        };

        string Uri = this.ApiClient.Shard.ApiHost1!.AbsoluteUri("ajax/mail/alllist");

        IHttpRequestMessageBuilder RequestBuilder = this.ApiClient.AuthenticatedBuilder
        .HttpPost()
        .Uri(Uri)
        .JsonContent(Requests);

        CommunicationPageJson? Value = await this.AcceptJsonAsync<CommunicationPageJson>(this.ApiClient.DefaultSender, RequestBuilder, Token).DefaultAwait();

        return Value?.Mails;
    }
}
