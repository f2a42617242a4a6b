using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Uris;
using System;
using System.Dynamic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>
/// Download a copy of the bill in the given format from Clio
/// </summary>
/// <typeparam name="TJson">The JSON to use to decode items once returned</typeparam>
/// <remarks>Created from the <see cref="BillsApiClient" /> <see cref="IBillsApiClient.DownloadBill"></see></remarks>
public class DownloadBillOperation<TJson> where TJson : class
{
    /// <summary>
    /// The URI to use
    /// </summary>
    protected UriConfiguration Uri { get; private set; }

    /// <summary>
    /// The API client
    /// </summary>
    protected ApiClient Client { get; private set; }

    /// <summary>
    /// ctor
    /// </summary>
    public DownloadBillOperation(UriConfiguration Uri, ApiClient Client)
    {
        // Uri and client are passed on to every format request created here.
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <summary>
    /// Select the format
    /// </summary>
    /// <param name="BillId"></param>
    /// <returns><see cref="IAsStreamAsync"/></returns>
    public IAsStreamAsync As(long BillId, DownloadBillFormat? Format = null)
    {
        // A null format, or a value not matched below, falls through to HTML.
        if (Format.HasValue)
        {
            switch (Format.Value)
            {
                case DownloadBillFormat.Pdf:
                    return AsPdf(BillId);
                case DownloadBillFormat.Csv:
                    return AsCsv(BillId);
                case DownloadBillFormat.Txt:
                    return AsTxt(BillId);
            }
        }

        // HTML is the fallback, not a listed case, so any new format value must be added to the
        // switch or it will download as HTML.
        return AsHtml(BillId);
    }

    /// <summary>
    /// As HTML; invoke returns <see cref="RawApiResponse{T}"/> of type <see cref="PageItemResponseJson{TJson}"/> with the <see cref="PageItemResponseJson{TJson}.Data"/> always null, use <see cref="IAsStreamAsync.AsStreamAsync(bool, CancellationToken)"/>; not yet implemented by Clio
    /// </summary>
    /// <param name="BillId">The bill to copy</param>
    /// <returns>A <see cref="DownloadBillRequestAsHtml{TJson}"/></returns>
    public DownloadBillRequestAsHtml<TJson> AsHtml(long BillId)
        => AsHtml<TJson>(BillId);

    /// <summary>
    /// As HTML; invoke returns <see cref="RawApiResponse{T}"/> of type <see cref="PageItemResponseJson{TJson}"/> with the <see cref="PageItemResponseJson{TJson}.Data"/> always null, use <see cref="IAsStreamAsync.AsStreamAsync(bool, CancellationToken)"/>; not yet implemented by Clio
    /// </summary>
    /// <param name="BillId">The bill to copy</param>
    /// <returns>A <see cref="DownloadBillRequestAsHtml{TJson}"/></returns>
    public DownloadBillRequestAsHtml<T> AsHtml<T>(long BillId) where T : class
        => new DownloadBillRequestAsHtml<T>(BillId, Uri, Client);

    /// <summary>
    /// As PDF; invoke returns <see cref="RawApiResponse{T}"/> of type <see cref="PageItemResponseJson{TJson}"/> with the <see cref="PageItemResponseJson{TJson}.Data"/> always null, use <see cref="IAsStreamAsync.AsStreamAsync(bool, CancellationToken)"/>
    /// </summary>
    /// <param name="BillId">The bill to copy</param>
    /// <returns>A <see cref="DownloadBillRequestAsFormat{TJson}"/></returns>
    public DownloadBillRequestAsFormat<TJson> AsPdf(long BillId)
        => AsPdf<TJson>(BillId);

    /// <summary>
    /// As PDF; invoke returns <see cref="RawApiResponse{T}"/> of type <see cref="PageItemResponseJson{TJson}"/> with the <see cref="PageItemResponseJson{TJson}.Data"/> always null, use <see cref="IAsStreamAsync.AsStreamAsync(bool, CancellationToken)"/>
    /// </summary>
    /// <param name="BillId">The bill to copy</param>
    /// <returns>A <see cref="DownloadBillRequestAsFormat{TJson}"/></returns>
    public DownloadBillRequestAsFormat<T> AsPdf<T>(long BillId) where T : class
        => new DownloadBillRequestAsFormat<T>(BillId, ".pdf", Uri, Client);

    /// <summary>
    /// As CSV; invoke returns <see cref="RawApiResponse{T}"/> of type <see cref="PageItemResponseJson{TJson}"/> with the <see cref="PageItemResponseJson{TJson}.Data"/> always null, use <see cref="IAsStreamAsync.AsStreamAsync(bool, CancellationToken)"/>
    /// </summary>
    /// <param name="BillId">The bill to copy</param>
    /// <returns>A <see cref="DownloadBillRequestAsFormat{TJson}"/></returns>
    public DownloadBillRequestAsFormat<TJson> AsCsv(long BillId)
        => AsCsv<TJson>(BillId);

    /// <summary>
    /// As CSV; invoke returns <see cref="RawApiResponse{T}"/> of type <see cref="PageItemResponseJson{TJson}"/> with the <see cref="PageItemResponseJson{TJson}.Data"/> always null, use <see cref="IAsStreamAsync.AsStreamAsync(bool, CancellationToken)"/>
    /// </summary>
    /// <param name="BillId">The bill to copy</param>
    /// <returns>A <see cref="DownloadBillRequestAsFormat{TJson}"/></returns>
    public DownloadBillRequestAsFormat<T> AsCsv<T>(long BillId) where T : class
        => new DownloadBillRequestAsFormat<T>(BillId, ".csv", Uri, Client);

    /// <summary>
    /// As TXT; invoke returns <see cref="RawApiResponse{T}"/> of type <see cref="PageItemResponseJson{TJson}"/> with the <see cref="PageItemResponseJson{TJson}.Data"/> always null, use <see cref="IAsStreamAsync.AsStreamAsync(bool, CancellationToken)"/>
    /// </summary>
    /// <param name="BillId">The bill to copy</param>
    /// <returns>A <see cref="DownloadBillRequestAsFormat{TJson}"/></returns>
    public DownloadBillRequestAsFormat<TJson> AsTxt(long BillId)
        => AsTxt<TJson>(BillId);

    /// <summary>
    /// As TXT; invoke returns <see cref="RawApiResponse{T}"/> of type <see cref="PageItemResponseJson{TJson}"/> with the <see cref="PageItemResponseJson{TJson}.Data"/> always null, use <see cref="IAsStreamAsync.AsStreamAsync(bool, CancellationToken)"/>
    /// </summary>
    /// <param name="BillId">The bill to copy</param>
    /// <returns>A <see cref="DownloadBillRequestAsFormat{TJson}"/></returns>
    public DownloadBillRequestAsFormat<T> AsTxt<T>(long BillId) where T : class
        => new DownloadBillRequestAsFormat<T>(BillId, ".txt", Uri, Client);
}

/// <summary>
/// Download a copy of the bill in the given format from Clio
/// </summary>
/// <typeparam name="TJson">The JSON to use to decode items once returned</typeparam>
public class DownloadBillRequestAsFormat<TJson> : IRequest<RawApiResponse<PageItemResponseJson<TJson>>>, IAsStreamAsync where TJson : class
{
    /// <summary>
    /// Fields to be requested, satisfying the type <typeparamref name="TJson"/>
    /// </summary>
    static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

    /// <summary>
    /// The bill id to copy
    /// </summary>
    public long BillId { get; private set; }

    /// <summary>
    /// The extension to download
    /// </summary>
    public string Extension { get; private set; }

    /// <summary>
    /// The URI to use
    /// </summary>
    protected UriConfiguration Uri { get; private set; }

    /// <summary>
    /// The API client
    /// </summary>
    protected ApiClient Client { get; private set; }

    /// <summary>
    /// ctor
    /// </summary>
    public DownloadBillRequestAsFormat(long BillId, string Extension, UriConfiguration Uri, ApiClient Client)
    {
        this.BillId = BillId;
        this.Extension = Extension;
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <inheritdoc/>
    public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        // A field selection is still sent, though the body here is a file, not JSON, which is why
        // Data is always null.
        RequestJson Request = RequestJson.Empty()
            + FieldsRequestJson.Create(Fields);

        // The path is fixed to /bills, not Uri.Base, so only the query string comes from the URI
        // configuration; id 42 with ".pdf" gives /bills/42.pdf.
        var Message = Client.AuthenticatedRequest
            .HttpGet()
            .Uri($"https://{Client.Shard.HostName}/bills/{BillId}{Extension}?" + Uri.QueryString)
            .JsonContent(Request.GetContent(), ConfiguredJsonSerializers.Http);

        return new RawApiResponse<PageItemResponseJson<TJson>>(await Client.AuthenticatedSender.SendAsync(Message, Token));
    }

    /// <inheritdoc/>
    public virtual async Task<Stream> AsStreamAsync(bool ThrowOnException = true, CancellationToken Token = default)
    {
        // Stream.Null is what comes back on failure when ThrowOnException is false, so callers
        // read an empty stream rather than null.
        Stream ret = Stream.Null;

        // The request goes through InvokeAsync so the download uses the same headers and URL as a
        // plain invoke.
        RawApiResponse<PageItemResponseJson<TJson>> Response = await InvokeAsync(Token);

        // Only the status code decides success; the content type is not checked.
        if (Response.Headers.Response.StatusCode.IsSuccess())
        {
            // The stream is read from the response content; the response is not disposed here, so
            // the returned stream stays readable.
            ret = await Response.Message.Content.ReadAsStreamAsync(Token);
        }
        else if (ThrowOnException)
        {
            // Every failed status, not just not-found, is raised as a missing-id error for this
            // bill.
            throw NotFoundException.FromMissingId(BillId);
        }

        return ret;
    }
}
