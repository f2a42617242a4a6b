/*
 * Provides the base request plumbing for the remote REST API. Each request is built by the
 * ApiClient's MessageBuilder with JSON content and sent by its MessageSender. A JSON reply is read
 * as text and deserialized with the default configured serializer, while a download is stored in a
 * temporary file. Endpoint holds the shared ApiClient and the per-verb helpers. Endpoint<TJson>
 * adds fetching one item by id through a URI that the subclass supplies. The QueryEndpoint classes
 * add paged listing, where each page is fetched from a copy of a search request with a shifted
 * page index.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.HelloSign;

public abstract class Endpoint<TJson> : Endpoint
{
    #region Operators

    protected abstract String GetUri(String Id);

    #endregion

    /// <summary>
    /// The subclass's GetUri turns the id into a URL, which is fetched as a ResponseJson envelope.
    /// FirstOrDefault&lt;TJson&gt; then takes the item out of it.
    /// </summary>
    public virtual async Task<TJson?> GetAsync(String Id, CancellationToken Token = default)
        => (await GetAsync<ResponseJson>(GetUri(Id), Token).DefaultAwait()).FirstOrDefault<TJson>();
}

public class Endpoint : DisplayClass
{
    /// <summary>
    /// Must be set at construction, and only derived endpoints can read it. Subclasses also take
    /// their Shard from it to build URLs.
    /// </summary>
    public required ApiClient ApiClient { protected get; init; }

    protected Task<TJson> GetAsync<TJson>(String Uri, CancellationToken Token = default) where TJson : class => SendAsync<TJson>(HttpMethod.Get, Uri, null, Token);
    protected Task<TJson> PutAsync<TJson>(String Uri, Object Content, CancellationToken Token = default) where TJson : class => SendAsync<TJson>(HttpMethod.Put, Uri, Content, Token);
    protected Task<TJson> PatchAsync<TJson>(String Uri, Object Content, CancellationToken Token = default) where TJson : class => SendAsync<TJson>(HttpMethod.Patch, Uri, Content, Token);
    protected Task<TJson> PostAsync<TJson>(String Uri, Object Content, CancellationToken Token = default) where TJson : class => SendAsync<TJson>(HttpMethod.Post, Uri, Content, Token);
    protected Task<TJson> DeleteAsync<TJson>(String Uri, CancellationToken Token = default) where TJson : class => SendAsync<TJson>(HttpMethod.Delete, Uri, null, Token);

    /// <summary>
    /// Reads the whole response body as a string before deserializing it into TJson.
    /// </summary>
    protected async Task<TJson> SendAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken Token = default)
    {
        var Response = await this.ApiClient.MessageSender.SendAsync(Message, Token).DefaultAwait();
        var Result = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();

        return ConfiguredJsonSerializers.Default.Deserialize<TJson>(Result);
    }

    public Task<TJson> SendAsync<TJson>(HttpMethod Method, String Uri, Object? Content, CancellationToken Token = default)
    {
        // When CustomContent.GetContent finds an ExpandoObject in Content, that expando is
        // serialized in place of the wrapper. Otherwise Content goes as it is, including null for
        // GET and DELETE.
        var Value = Content;
        var ExpandoContent = CustomContent.GetContent<ExpandoObject>(Content);

        if (ExpandoContent != null)
            Value = ExpandoContent;

        var Message = this.ApiClient.MessageBuilder.HttpMethod(Method, default)
                                                   .Uri(Uri)
                                                   .JsonContent(Value, ConfiguredJsonSerializers.Default);

        return SendAsync<TJson>(Message, Token);
    }

    /// <summary>
    /// Builds the request the same way as SendAsync, but hands the response to
    /// ReadSuccessAsTemporaryFileAsync so the body lands in a TemporaryFile instead of being
    /// deserialized.
    /// </summary>
    public async Task<TemporaryFile> DownloadAsync(HttpMethod Method, String Uri, Object? Content, CancellationToken Token = default)
    {
        var Value = Content;
        var ExpandoContent = CustomContent.GetContent<ExpandoObject>(Content);

        if (ExpandoContent != null)
            Value = ExpandoContent;

        var Message = this.ApiClient.MessageBuilder.HttpMethod(Method, default)
                                                   .Uri(Uri)
                                                   .JsonContent(Value, ConfiguredJsonSerializers.Default);
        var Response = await this.ApiClient.MessageSender.SendAsync(Message, Token).DefaultAwait();

        return await Response.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
    }
}

public abstract class QueryEndpoint<TJson> : Endpoint<TJson>
{
    #region Operator
    
    public abstract ConcurrentPageWalker<TJson> GetQuery();

    #endregion
}

public abstract class QueryEndpoint<TJson, TRequest> : QueryEndpoint<TJson>
    where TRequest : QuerySearchRequest, new()
{
    /// <summary>
    /// Subclasses map the request's GetArgs dictionary onto their list URL.
    /// </summary>
    protected abstract String GetPageUri(IDictionary<String, String> Args);

    public virtual Task<ResponseJson> GetPageAsync(TRequest Request, CancellationToken Token = default)
        => GetAsync<ResponseJson>(GetPageUri(Request.GetArgs()), Token);

    /// <summary>
    /// Starts from a default-constructed TRequest, which the new() constraint allows.
    /// </summary>
    public override ConcurrentPageWalker<TJson> GetQuery()
        => GetQuery(new TRequest());

    public ConcurrentPageWalker<TJson> GetQuery(TRequest Request)
    {
        var Result = new ConcurrentPageWalker<String, TJson> { PageSize = Request.PageSize };

        Result.GetPageAsync = async x =>
        {
            // Each page copies the original request with PageIndex shifted by the walker's x.Page,
            // so the original request is never changed. For example, PageIndex 1 with x.Page 2
            // asks for page 3. The with-expression keeps the runtime type but is typed as
            // QuerySearchRequest, so it is cast back to TRequest.
            var Page = (TRequest)((QuerySearchRequest)Request with { PageIndex = Request.PageIndex + x.Page });

            var Response = await GetPageAsync(Page, x.Token)
                .DefaultAwait();

            // Unwraps the page envelope into the TJson items that the walker consumes.
            return new GetPageResponse<TJson> { Values = Response.ToImmutableArray<TJson>() };
        };

        return Result;
    }
}
