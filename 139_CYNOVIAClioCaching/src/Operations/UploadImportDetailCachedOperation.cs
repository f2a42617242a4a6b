/*
 * Uploads an import detail through the HTTP endpoint and mirrors the result into the local table.
 * The operation keeps the typed endpoints and creates one request for each command. The request's
 * InvokeAsync posts the command, unwraps the single item from the response, and upserts it before
 * returning it.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations;

public class UploadImportDetailCachedOperation
    : CachedOperation<long, ImportDetailJson, ImportDetailStorage>
{
    protected ImportDetailCachedEndpoint ImportDetailCachedEndpoint { get; private set; }

    protected ImportDetailEndpoint ImportDetailEndpoint { get; private set; }

    public UploadImportDetailCachedOperation(
        ImportDetailCachedEndpoint CachedEndpoint,
        ImportDetailEndpoint Endpoint,
        TableAccessor<long, ImportDetailJson, ImportDetailStorage> Table
    )
        : base(CachedEndpoint, Endpoint, Table)
    {
        ImportDetailCachedEndpoint = CachedEndpoint;
        ImportDetailEndpoint = Endpoint;
    }

    /// <summary>
    /// Creates the request only; the command is not sent until InvokeAsync runs.
    /// </summary>
    public UploadImportDetailCachedRequest ByRequest(ImportDetailRequest Command) =>
        new(Command, ImportDetailCachedEndpoint, ImportDetailEndpoint, Table);
}

public class UploadImportDetailCachedRequest
    : CachedRequest<long, ImportDetailJson, ImportDetailStorage>,
        IRequest<ImportDetailJson>
{
    protected ImportDetailRequest Command { get; private set; }

    protected ImportDetailEndpoint ImportDetailEndpoint { get; private set; }

    public UploadImportDetailCachedRequest(
        ImportDetailRequest Command,
        ImportDetailCachedEndpoint CachedEndpoint,
        ImportDetailEndpoint Endpoint,
        TableAccessor<long, ImportDetailJson, ImportDetailStorage> Table
    )
        : base(CachedEndpoint, Endpoint, Table)
    {
        this.Command = Command;
        ImportDetailEndpoint = Endpoint;
    }

    public async Task<ImportDetailJson> InvokeAsync(CancellationToken Token = default)
    {
        PageItemResponseJson<ImportDetailJson> Response = await ImportDetailEndpoint
            .Upload.ByRequest(Command)
            .AsJsonOrExceptionAsync(true, Token);

        // A null response, or one without Data, raises NotFoundException, so InvokeAsync never
        // returns null and nothing is written to the table in that case.
        ImportDetailJson ret = Response?.Data ?? throw NotFoundException.FromMissingId();

        // Runs only once a result exists. It passes true, whereas the document upload passes
        // false.
        await Table.UpsertAsync(true, ret);
        return ret;
    }
}
