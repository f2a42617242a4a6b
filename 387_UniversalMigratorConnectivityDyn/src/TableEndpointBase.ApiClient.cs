/*
 * Binds the table endpoint to a typed API client, which must be set at initialization. URIs are
 * resolved through the client. Field lists come from cached entity definitions and attribute
 * metadata. Page, single-item and insert requests are sent as authenticated HTTP calls, and their
 * JSON responses are deserialized into the requested types.
 */
using System.Collections.Immutable;
using System.Data;
using System.Dynamic;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public abstract class TableEndpointBase<TJson, TApiClient> : TableEndpointBase<TJson>
    where TApiClient : ApiClientBase
{
    public required TApiClient ApiClient
    {
        get;
        init;
    }

    protected TableEndpointBase
    (
        string TableName
    )
        : base(TableName)
    {
    }

    protected override string AbsoluteUri(string Uri)
    {
        return ApiClient.ShardUri(Uri);
    }

    protected async override Task<ImmutableArray<string>> GetFieldsFromApiAsync()
    {
        // Finds the cached entity definition whose list name equals TableName exactly, and takes
        // its item name as the logical name for the metadata lookup.
        string? logicalName = (await ApiClient.EntityDefinition.ListFromCacheAsync().ToListAsync()).Where((EntityDefinitionJson x) => x.Name_List.AsText().Equals(TableName)).FirstOrDefault()?.Name_Item;
        // Keeps attributes that are readable and have a blank AttributeOf, maps them to JSON field
        // names, drops blank names and removes duplicates ignoring case.
        return [.. (await ApiClient.AttributeMetadata.GetAllAsync(logicalName!)).Where((AttributeMetadataJson x) => x.AttributeOf.IsBlank() && x.IsValidForRead).ToList().Select((AttributeMetadataJson x) => x.GetFieldJsonName()).WhereIsNotBlank()
                .Distinct(StringComparer.InvariantCultureIgnoreCase)];
    }

    protected async override Task<DataListResponseJson<T>?> GetPageAsync<T>
    (
        string Uri,
        long PageSize,
        CancellationToken Token
    )
    {
        DataListResponseJson<T>? dataOrNull = null;
        // A blank Uri sends no request and yields null; otherwise the annotations header and the
        // page-size header go with the GET.
        if (Uri.IsNotBlank())
        {
            (string, string)[] transforms = [GetHeader_IncludeAllAnnotations(), GetHeader_PageSize(PageSize)];
            IHttpRequestMessageBuilder req = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri).MessageHeaders(transforms);
            dataOrNull = await ApiClient.AcceptJsonAsync<DataListResponseJson<T>?>(req, Token);
        }

        return dataOrNull;
    }

    protected override async Task<T?> SelectItemAsync<T>
    (
        string Uri,
        CancellationToken Token
    )where T : default
    {
        T? dataOrNull = default(T);
        // As with pages, a blank Uri skips the request and returns default(T).
        if (Uri.IsNotBlank())
        {
            (string, string)[] transforms = [GetHeader_IncludeAllAnnotations()];
            IHttpRequestMessageBuilder req = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri).MessageHeaders(transforms);
            dataOrNull = await ApiClient.AcceptJsonAsync<T?>(req, Token);
        }

        return dataOrNull;
    }

    protected override async Task<T?> InsertItemAsync<T>
    (
        string Uri,
        object Content,
        CancellationToken Token
    )where T : default
    {
        T? ret = default(T);
        object content = Content;
        // When CustomContent yields an ExpandoObject for Content, that object is serialized as the
        // body instead of Content itself.
        ExpandoObject? expandoObject = CustomContent.GetContent<ExpandoObject>(Content);
        if (expandoObject != null)
        {
            content = expandoObject;
        }

        IHttpRequestMessageBuilder req = ApiClient.AuthenticatedBuilder.HttpPost().Uri(Uri)
            .JsonContent(content, CustomJsonSerializers.Default);
        DataItemResponseJson<T>? result = await ApiClient.AcceptJsonAsync<DataItemResponseJson<T>?>(req, Token);
        // The item comes from the response's Data member; a null response leaves default(T).
        if (result != null)
        {
            ret = result.Data;
        }

        return ret;
    }
}
