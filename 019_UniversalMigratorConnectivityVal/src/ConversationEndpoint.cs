/*
 * Lists matter conversations by walking continuation-token pages one after another. ListAsync
 * takes items from the walker built by GetPageWalker, which calls GetPageAsync for each page.
 * GetPageAsync passes the list path and the current continuation string to the shared
 * continuation-page helper.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Text.Json;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.Valravik;

public class ConversationEndpoint()
    : Endpoint<ConversationListJson, ConversationListJson>()
{
    protected override String ListUriFragment()
    {
        return "/Conversation/Matter/List";
    }

    public override IAsyncEnumerable<ConversationListJson> ListAsync(CancellationToken Token)
    {
        return GetPageWalker().AsItems(Token);
    }
    public LinearCursorWalker<String, ConversationListJson> GetPageWalker()
    {
        return this.GetPageWalker<ConversationListJson>(GetPageAsync);
    }

    public Task<ContinuationResponseJson<ConversationListJson>> GetPageAsync(String? Continuation, CancellationToken Token=default)
    {
        return this.GetContinuationPageAsync<ConversationListJson>(null, ListUriFragment(), Continuation, Token);
    }
}
