/*
 * Downloads the error output of an import detail. The operation holds the cached and concrete
 * import-detail endpoints plus the table, and WithId combines them with an id into a request. That
 * request's InvokeAsync sends the id to the endpoint's DownloadError operation and returns the
 * response as a stream, reading nothing from the table.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Mapping;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations;

public class DownloadImportDetailErrorCachedOperation : CachedOperation<long, ImportDetailJson, ImportDetailStorage>
{
    protected ImportDetailCachedEndpoint ImportDetailErrorCachedEndpoint { get; private set; }

    protected ImportDetailEndpoint ImportDetailErrorEndpoint { get; private set; }

    public DownloadImportDetailErrorCachedOperation(
        ImportDetailCachedEndpoint CachedEndpoint,
        ImportDetailEndpoint Endpoint,
        TableAccessor<long, ImportDetailJson, ImportDetailStorage> Table
    ) : base(CachedEndpoint, Endpoint, Table)
    {
        // The endpoints keep their concrete import-detail types, which WithId needs to build the
        // request.
        ImportDetailErrorCachedEndpoint = CachedEndpoint;
        ImportDetailErrorEndpoint = Endpoint;
    }

    /// <summary>
    /// Downloads the errors of the ImportDetail with given Id.
    /// </summary>
    public DownloadImportDetailErrorCachedRequest WithId(long ImportDetailErrorId) =>
        new DownloadImportDetailErrorCachedRequest(ImportDetailErrorId, ImportDetailErrorCachedEndpoint, ImportDetailErrorEndpoint, Table);
}

public class DownloadImportDetailErrorCachedRequest : CachedRequest<long, ImportDetailJson, ImportDetailStorage>,
    IRequest<Stream>
{
    protected long ImportDetailId { get; private set; }

    protected ImportDetailEndpoint ImportDetailEndpoint { get; private set; }

    public DownloadImportDetailErrorCachedRequest(
        long ImportDetailId,
        ImportDetailCachedEndpoint CachedEndpoint,
        ImportDetailEndpoint Endpoint,
        TableAccessor<long, ImportDetailJson, ImportDetailStorage> Table
    ) : base(CachedEndpoint, Endpoint, Table)
    {
        // The id given to WithId arrives here as ImportDetailId and later goes to DownloadError as
        // its ImportDetailErrorId argument, so both names carry the same value.
        this.ImportDetailId = ImportDetailId;
        ImportDetailEndpoint = Endpoint;
    }

    /// <summary>
    /// Downloads the import errors as a stream.
    /// </summary>
    public async Task<Stream> InvokeAsync(CancellationToken Token = default) =>
        await ImportDetailEndpoint.DownloadError.WithId(
            ImportDetailErrorId: ImportDetailId).AsStreamAsync(Token: Token);
}
