/*
 * Endpoint base for tables whose records carry a file in one blob column. Field lists for ordinary
 * record types leave that column out, so their queries skip the file content, while requests typed
 * as TBlob keep it. DownloadAsync relies on this by fetching a record as TBlob and converting it
 * to a temporary file.
 */
using System.Collections.Immutable;
using System.Data;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public abstract class BlobEndpointBase<TDefaultJson, TApiClient, TBlob> :
    TableEndpointBase<TDefaultJson, TApiClient>
    where TDefaultJson : DisplayRecord, new()
    where TApiClient : ApiClientBase
    where TBlob : BlobJson
{
    protected BlobEndpointBase(string TableName) : base(TableName)
    {
    }

    protected override async Task<ImmutableArray<string>> GetFieldsAsync<T>()
    {
        ImmutableArray<string> fields = await base.GetFieldsAsync<T>().DefaultAwait();

        if (typeof(T) != typeof(TBlob))
        {
            // When the base supplies no field list, the full list from the API is used, so
            // removing the blob column still leaves an explicit list.
            if (fields.IsEmpty)
                fields = await GetFieldsFromApiAsync().DefaultAwait();

            // remove blob fields
            var ToIgnore = BlobJsons.GetBlobField<TBlob>();
            // Wraps the filtered array without copying it again.
            fields = ImmutableCollectionsMarshal.AsImmutableArray(fields.Where(x => !x.AsText().Equals(ToIgnore)).ToArray());
        }

        return fields;
    }

    protected async Task<ImmutableArray<string>> GetNonBlobFieldsAsync<TBlobJson>() where TBlobJson : BlobJson
    {
        ImmutableArray<string> fields = await GetFieldsFromApiAsync().DefaultAwait();

        var Ignore = BlobJsons.GetBlobField<TBlobJson>();

        return [.. fields.Where(x => !x.AsText().Equals(Ignore))];
    }

    public async Task<TemporaryFile> DownloadAsync<T>(T Input, CancellationToken Token = default)
        where T : IHasId<string>
    {
        TemporaryFile ret = null;

        string id = "";

        long? size = null;

        if (Input is IHasId<string> hasId)
            id = hasId.Id.Coalesce();

        if (Input is IHasFileSize hasFile)
            size = hasFile.FileSize;

        if (id.IsNotBlank())
        {
            // A known size of zero or less returns an empty temporary file and sends no request,
            // while an unknown size still downloads; a blank id, including a null Input, returns
            // null.
            if (size is null || size > 0)
                ret = await DownloadAsync(id, Token).DefaultAwait();
            else
                ret = TemporaryFile.Create();
        }

        return ret;
    }

    public async Task<TemporaryFile> DownloadAsync(string Id, CancellationToken Token = default)
    {
        var blob = await GetAsync<TBlob>(Id, Token).DefaultAwait();

        var ret = blob.ToTemporaryFile();

        return ret;
    }
}
