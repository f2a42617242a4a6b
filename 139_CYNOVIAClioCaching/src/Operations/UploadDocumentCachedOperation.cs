/*
 * Wraps the document upload so the created document is also written into the local table. The
 * operation holds the typed cached endpoint and the HTTP endpoint and hands them, with the table,
 * to a new request for each upload. The request's InvokeAsync performs the upload and then upserts
 * the returned document. Nothing is sent until InvokeAsync is called.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations;

public class UploadDocumentCachedOperation
    : CachedOperation<long, DocumentJson, DocumentStorage>
{
    protected DocumentCachedEndpoint DocumentCachedEndpoint { get; private set; }

    protected DocumentEndpoint DocumentEndpoint { get; private set; }

    public UploadDocumentCachedOperation(
        DocumentCachedEndpoint CachedEndpoint,
        DocumentEndpoint Endpoint,
        TableAccessor<long, DocumentJson, DocumentStorage> Table
    )
        : base(CachedEndpoint, Endpoint, Table)
    {
        DocumentCachedEndpoint = CachedEndpoint;
        DocumentEndpoint = Endpoint;
    }

    /// <summary>
    /// Only builds the request. Content is passed on as a factory and is not called here, and a
    /// null partitioner provider is forwarded unchanged.
    /// </summary>
    public UploadDocumentCachedRequest ByData(
        DocumentUploadRequest Data,
        Func<Stream> Content,
        DocumentPartitionerProvider? DocumentPartitionerProvider = null
    ) => new(Data, Content, DocumentPartitionerProvider, DocumentCachedEndpoint, DocumentEndpoint, Table);
}

public class UploadDocumentCachedRequest
    : CachedRequest<long, DocumentJson, DocumentStorage>,
        IRequest<DocumentJson>
{
    protected DocumentUploadRequest Data { get; }

    protected Func<Stream> Content { get; }

    protected DocumentPartitionerProvider? DocumentPartitionerProvider { get; }

    protected DocumentEndpoint DocumentEndpoint { get; }

    public UploadDocumentCachedRequest(
        DocumentUploadRequest Data,
        Func<Stream> Content,
        DocumentPartitionerProvider? DocumentPartitionerProvider,
        DocumentCachedEndpoint CachedEndpoint,
        DocumentEndpoint Endpoint,
        TableAccessor<long, DocumentJson, DocumentStorage> Table
    )
        : base(CachedEndpoint, Endpoint, Table)
    {
        this.Data = Data;
        this.Content = Content;
        this.DocumentPartitionerProvider = DocumentPartitionerProvider;
        DocumentEndpoint = Endpoint;
    }

    public async Task<DocumentJson> InvokeAsync(CancellationToken Token = default)
    {
        // The upload finishes before the table is touched, so an exception from the upload leaves
        // the table unchanged.
        DocumentJson ret = await DocumentEndpoint
            .UploadItem.ByData(Data, Content, DocumentPartitionerProvider)
            .InvokeAsync(Token);
        // Wraps the single returned document in a one-item list for the upsert; the first argument
        // is false here, while the import-detail upload passes true.
        await Table.UpsertAsync(false, new List<DocumentJson>(1) { ret });
        return ret;
    }
}
