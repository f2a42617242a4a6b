/*
 * Fetches a table's attribute metadata from the API and merges in the option sets from the
 * separate picklist, multi-select and status metadata requests. GetAllAsync makes the four
 * requests one after another, each through GetUriAsync with a URI built from the type name. It
 * indexes the three typed responses by Id, then walks the base list and replaces the option set of
 * each typed attribute that has a match. ListAsync returns the same merged result as an async
 * stream. ApiClient must be set at construction, because it supplies the URI shard, the
 * authenticated request builder and the JSON call.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

public class AttributeMetadataEndpoint
    : EndpointBase
{
    public required ApiClientBase ApiClient { get; init; }

    public async IAsyncEnumerable<AttributeMetadataJson> ListAsync(string TypeName
                                                      , [EnumeratorCancellation] CancellationToken  Token = default
                                                      )
    {
        // Nothing is yielded until all four metadata requests have finished and been merged, so
        // the first item arrives only after the whole list is ready.
        ImmutableArray<AttributeMetadataJson> Values = await GetAllAsync(TypeName, Token).DefaultAwait();
        foreach (AttributeMetadataJson x in Values.EmptyIfNull())
            yield return x;
    }

    public async Task<ImmutableArray<AttributeMetadataJson>>
        GetAllAsync(string TypeName
                                                      , CancellationToken Token = default
                                                      )
    {
        ImmutableArray<AttributeMetadataJson> ret = [];
        // A blank type name skips every request and returns an empty array.
        if (TypeName.IsNotBlank())
        {
            List<AttributeMetadataJson> tret = [];
            ImmutableArray<AttributeMetadataJson> Bases         = await GetBaseAsync(TypeName, Token).DefaultAwait();
            ImmutableArray<PicklistAttributeMetadataJson> PickList    = await GetPickListsAsync(TypeName, Token).DefaultAwait();
            ImmutableArray<MultiSelectAttributeMetadataJson> MultiSelectList = await GetMultiSelectListsAsync(TypeName, Token).DefaultAwait();
            ImmutableArray<StatusAttributeMetadataJson> StatusList = await GetStatusListsAsync(TypeName, Token).DefaultAwait();
            // ToDictionary throws on a duplicate key, so each typed response must carry distinct
            // Ids after Coalesce, while the lookups below use the raw Id.
            Dictionary<string, PicklistAttributeMetadataJson> PickListDic = PickList.ToDictionary(x => x.Id.Coalesce());
            Dictionary<string, MultiSelectAttributeMetadataJson> MultiSelectListDic = MultiSelectList.ToDictionary(x => x.Id.Coalesce());
            Dictionary<string, StatusAttributeMetadataJson> StatusListDic = StatusList.ToDictionary(x => x.Id.Coalesce());
            // Each base attribute is added exactly once and keeps its original order: a matched
            // picklist or multi-select is added and then continues, and every other case reaches
            // the Add at the bottom.
            foreach (AttributeMetadataJson PickListRet in Bases)
            {
                AttributeMetadataJson tmp = PickListRet;
                PicklistAttributeMetadataJson? TypedPick = PickListRet as PicklistAttributeMetadataJson;
                if (TypedPick is not null)
                {
                    PicklistAttributeMetadataJson? src = PickListDic.TryGetValue(TypedPick.Id);
                    if (src is not null)
                    {
                        // The with expression copies the base record and takes only OptionSet from
                        // the picklist response; for example, a base picklist with Id "a" plus a
                        // picklist entry with Id "a" gives the base attribute carrying that
                        // entry's options.
                        tmp = TypedPick with 
                        {
                            OptionSet = src.OptionSet,
                        };
                        tret.Add(tmp);
                        continue;
                    }
                }

                // A picklist with no match in the picklist response also reaches this point and
                // falls through to the later type checks.
                MultiSelectAttributeMetadataJson? TypedMultiSelect = PickListRet as MultiSelectAttributeMetadataJson;
                if (TypedMultiSelect is not null)
                {
                    MultiSelectAttributeMetadataJson? src = MultiSelectListDic.TryGetValue(TypedMultiSelect.Id);
                    if (src is not null)
                    {
                        tmp = TypedMultiSelect with
                        {
                            OptionSet = src.OptionSet,
                        };
                        tret.Add(tmp);
                        continue;
                    }
                }

                StatusAttributeMetadataJson? TypedStatus = PickListRet as StatusAttributeMetadataJson;
                if (TypedStatus is not null)
                {
                    StatusAttributeMetadataJson? src = StatusListDic.TryGetValue(TypedStatus.Id);
                    if (src is not null)
                    {
                        // There is no continue here, because the updated copy is added by the
                        // shared Add below.
                        tmp = TypedStatus with
                        {
                            OptionSet = src.OptionSet,
                        };
                    }
                }

                tret.Add(tmp);
            }

            ret = tret.ToImmutableArray();
        }
        return ret;
    }

    Task<ImmutableArray<AttributeMetadataJson>> GetBaseAsync(string TypeName, CancellationToken Token = default)
    {
        // The URI joins the attribute metadata prefix, the type name and a per-kind suffix, then
        // passes through ShardUri; the three typed fetchers below differ only in suffix and result
        // type.
        string Uri = ApiClient.ShardUri(ShardUris.AttributeMetadata + TypeName + ShardUris.AttributeMetadataAttributes);
        return GetUriAsync<AttributeMetadataJson>(Uri, Token);
    }

    Task<ImmutableArray<PicklistAttributeMetadataJson>>
        GetPickListsAsync(string TypeName, CancellationToken Token = default)
    {
        string Uri = ApiClient.ShardUri(ShardUris.AttributeMetadata + TypeName + ShardUris.AttributeMetadataPicklist);
        return GetUriAsync<PicklistAttributeMetadataJson>(Uri, Token);
    }

    Task<ImmutableArray<MultiSelectAttributeMetadataJson>>
        GetMultiSelectListsAsync(string TypeName, CancellationToken Token = default)
    {
        string Uri = ApiClient.ShardUri(ShardUris.AttributeMetadata + TypeName + ShardUris.AttributeMetadataMultiSelect);
        return GetUriAsync<MultiSelectAttributeMetadataJson>(Uri, Token);
    }

    Task<ImmutableArray<StatusAttributeMetadataJson>>
        GetStatusListsAsync(string TypeName, CancellationToken Token = default)
    {
        string Uri = ApiClient.ShardUri(ShardUris.AttributeMetadata + TypeName + ShardUris.AttributeMetadataStatus);
        return GetUriAsync<StatusAttributeMetadataJson>(Uri, Token);
    }

    public async Task<ImmutableArray<T>> GetUriAsync<T>(string Uri, CancellationToken Token = default)
    {
        ImmutableArray<T> ret = [];
        // A blank URI or a null response leaves the result as the empty array instead of a default
        // one.
        if (Uri.IsNotBlank())
        {
            IHttpRequestMessageBuilder query = ApiClient.AuthenticatedBuilder
                                                        .HttpGet()
                                                        .Uri(Uri);

            DataListResponseJson<T>? foundData = await ApiClient.AcceptJsonAsync<DataListResponseJson<T>>(query, Token).DefaultAwait();
            ret = foundData?.Data ?? ret;
        }
        return ret;
    }
}
