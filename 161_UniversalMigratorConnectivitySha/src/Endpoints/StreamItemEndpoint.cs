/*
 * Streams items from one folder of a list by POSTing a CAML query whose view fields come from the
 * comma-separated Select and Expand properties. A cursor walker drives the paging. Each request
 * passes the previous page's Page_Next string, which is parsed back into URI parameters for the
 * next POST. Every returned StreamItemJson is stamped with the endpoint's ListId during
 * post-processing.
 */
using FluentCamlGen.CamlGen;
using FluentCamlGen.CamlGen.Elements.Core;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;
public class StreamItemEndpoint : Endpoint<StreamItemJson>
{
    public required string ListId { get; init; }

    public required string FolderPath { get; init; }

    public required string Select { get; init; }

    public required string Expand { get; init; }

    protected override T ApplyPostProcessing<T>(T Input)
    {
        T BaseValue = base.ApplyPostProcessing(Input);
        // Only StreamItemJson results get ParentList_Id set. The cast goes through object because
        // a generic T cannot be converted directly to the record type.
        if (BaseValue is StreamItemJson AsDocument)
            BaseValue = (T)((object)(AsDocument with { ParentList_Id = ListId }));
        return BaseValue;
    }

    private async Task<StreamResponseJson<T>?> GetPageAsync<T>(string Page, CancellationToken Token = default)
    {
        List<(string Name, string Value)> Parameters = [];
        // A blank page string, as on the first request, adds no parameters. Otherwise each
        // query-string pair is copied, and any pair with a blank key or value is dropped.
        if (Page.IsNotBlank()) {
            System.Collections.Specialized.NameValueCollection PageParameters = System.Web.HttpUtility.ParseQueryString(Page);
            for (int i = 0; (i < PageParameters.Count); ++i) {
                string Key = PageParameters.GetKey(i);
                string Value = PageParameters[i];
                if (Key.IsNotBlank() && Value.IsNotBlank())
                    Parameters.Add(new(Key, Value));
            }
        }
        string Uri = AbsoluteUriBuilder(EndpointPath.BeforeListId + ListId + EndpointPath.AfterListIdStream)
            .WithParameter(Parameters)
            .ToUriString();

        FieldRef[] SelectFields = [.. Select.SplitComma(StringSplitOptions.RemoveEmptyEntries).Select(x => CG.FieldRef(x))];
        FieldRef[] ExpandFields = [.. Expand.SplitComma(StringSplitOptions.RemoveEmptyEntries).Select(x => CG.FieldRef(x))];
        // Select fields come first, then Expand fields, so Select "Title,Id" with Expand "Author"
        // gives three FieldRef entries. Empty entries from stray commas are removed.
        FieldRef[] ViewFields = [.. SelectFields, .. ExpandFields];
        string ViewQuery = CG.View(CG.ViewFields(ViewFields)).ToString();
#pragma warning disable CA1305 // Specify IFormatProvider
#pragma warning disable CA1307 // Specify StringComparison for clarity
        string ReplaceWith = $"<RowLimit>{ListPageSize()}</RowLimit>";
        string ReplaceTarget = EndpointPath.BeforeQuery;
        // The RowLimit element is inserted just before the EndpointPath.BeforeQuery text, matched
        // case-insensitively. If that text is absent, the query is sent without a row limit.
        ViewQuery = ViewQuery.Replace(ReplaceTarget, ReplaceWith + ReplaceTarget, StringComparison.InvariantCultureIgnoreCase);
#pragma warning restore CA1307 // Specify StringComparison for clarity
#pragma warning restore CA1305 // Specify IFormatProvider

        var Content = new
        {
            query = new
            {
                __metadata = new { type = MessageType.CamlQuery },
                FolderServerRelativeUrl = FolderPath,
                PagingInfo = true,
                ViewXml = ViewQuery
            }
        };
        // The post token is fetched before the request is built. Its form digest supplies the
        // header value, with TokenValue.ContentLength used when no token comes back.
        PostTokenJson? Token2 = await ApiClient.PostTokens.GetAsync(Token);

        var Builder = ApiClient.AuthenticatedBuilder
            .HttpPost()
            .Uri(Uri)
            .AcceptJson()
            .JsonContent(Content)
            .ContentType(MessageContentType.Json)
            .MessageHeaders([(MessageHeaderKey.ContentLength, Token2?.FormDigestValue ?? TokenValue.ContentLength)])
            ;
        return await AcceptJsonAsync<StreamResponseJson<T>>(Builder, Token);
    }

    protected override IAsyncEnumerable<T> ListInternalAsync<T>(CancellationToken Token)
    {
        return
            new LinearCursorWalker<T>
            {
                SearchNextPageWhen = SearchNextPageWhen.CurrentPageDataIsNonEmpty,
                PageSize = ListPageSize(),
                GetPageAsync = GetPageAsync<T>
            }.AsItems(Token);
    }

    private async Task<GetCursorResponse<string, T>> GetPageAsync<T>(GetCursorRequest<string> Request)
    {
        StreamResponseJson<T>? Data = await GetPageAsync<T>(Request.Page, Request.Token);
        // A null response leaves both Next and Values null.
        return new() { Next = Data?.Page_Next, Values = Data?.Data };
    }
}
