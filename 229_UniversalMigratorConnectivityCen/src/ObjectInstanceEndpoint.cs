/*
 * Wraps the object-instance calls of the API host reached through ApiClient: paging records,
 * running queries, deleting, counting related items, saving field values and reading the edit page
 * as HTML. A read runs in two steps. GetQueryResultsAsync first runs the search on the server and
 * gets back a result-set id and count. InternalGetQueryAsync then gives a ConcurrentPageWalker a
 * callback that calls GetPageAsync with that id for each page. All insert and update overloads end
 * in UpsertAsync, which posts form pairs and takes the saved instance id from the HTML it gets
 * back; GetObjectHtmlAsync fetches the same edit page by GET and pulls related entries from its
 * markup.
 */
using System.Collections.Immutable;
using System.Text.Json;
using HtmlAgilityPack;
using UniversalMigrator.Connectivity.CenterBase.Json;

namespace UniversalMigrator.Connectivity.CenterBase;
public class ObjectInstanceEndpoint : Endpoint
{
    /// <summary>
    /// Fetches one page of an existing server-side result set. The offset is PageIndex times
    /// PageSize, so page 3 at size 200 gives from = 600. Field ids are quoted and joined into a
    /// JSON array string, so ids a and b become ["a","b"], and a null or empty list becomes []. A
    /// null SearchResultsId is sent as an empty string.
    /// </summary>
    public async Task<ImmutableArray<ObjectInstanceJson>> GetPageAsync(
        long                        ObjectDefinitionId,
        string?                     SearchResultsId,
        long                        PageIndex,
        ImmutableArray<string>?     FieldIds        = null,
        long?                       PageSize        = null,
        CancellationToken           Token           = default)
    {
        // A null size falls back to DefaultPageSize, which is 200.
        PageSize                                    ??= DefaultPageSize;

        var from            = PageIndex * PageSize;
        var fieldList       = string.Join(",", (FieldIds ?? []).Select(x => $"\"{x}\""));
        var path            = ApiClient.Shard.ApiHost.AbsoluteUri("api/v1/objectinstances/get");
        var json            = new Dictionary<string, string>()
                            {
                                { "objectDefinitionId"                      , $"{ObjectDefinitionId}"           },
                                { "searchResultsId"                         , SearchResultsId ?? string.Empty   },
                                { "from"                                    , $"{from}"                         },
                                { "size"                                    , $"{PageSize}"                     },
                                { "fieldIdList"                             , $"[{fieldList}]"                  }
                            };
        return await ApiClient.GetListAsync<ObjectInstanceJson>(ApiClient.DefaultSender, path, json, Token: Token);

    }

    /// <summary>
    /// Runs a search and returns only a handle to its results, not the records. With no Query,
    /// SearchFilters.AllRecords for the definition is used. A null response or zero hits returns
    /// null instead of an empty set, and InternalGetQueryAsync treats that as nothing to page.
    /// </summary>
    public async Task<ResultSetJson?> GetQueryResultsAsync(long ObjectDefinitionId, SearchContainerJson? Query = null, CancellationToken Token = default)
    {
        Query               ??= SearchFilters.AllRecords(ObjectDefinitionId);
        var url             = ApiClient.Shard.ApiHost.AbsoluteUri("api/v1/objectinstances/queries/executequery");
        var request         = ApiClient.HttpRequestMessageBuilder.HttpPost().JsonContent(Query);
        var x               = await ApiClient.GetJsonAsync<QueryResultsJson>(ApiClient.DefaultSender, url, Request: request, Token: Token);
        ResultSetJson? ret  = null;
        if (x is { } Results && Results.ResultsCount > 0)
        {
            ret             = new ResultSetJson()
                            {
                                Id      = Results.ResultSetId,
                                Count   = Results.ResultsCount
                            };
        }
        return ret;
    }

    /// <summary>
    /// Throwing form of TryDeleteAsync. It raises InvalidOperationException only when the response
    /// has Success false, using the server's message or a fixed fallback. A null response returns
    /// without error.
    /// </summary>
    public async Task DeleteAsync(string Id, CancellationToken Token = default)
    {
        var x = await TryDeleteAsync(Id, Token);
        if (x is { } results)
        {
            if (results.Success == false)
            {
                throw new InvalidOperationException(results.ErrorMessage ?? "Unable to delete the object instance");
            }
        }
    }

    /// <summary>
    /// The id goes into the query string as objectInstanceId, and a null id is sent empty. The
    /// parsed response is returned as it is, so callers must check Success themselves.
    /// </summary>
    public async Task<DeleteResultsJson?> TryDeleteAsync(string Id, CancellationToken Token = default)
    {
        var url             = ApiClient.Shard.ApiHost.AbsoluteUri("api/v1/objectinstances/delete", ("objectInstanceId", Id ?? string.Empty));
        return await ApiClient.GetJsonAsync<DeleteResultsJson>(ApiClient.DefaultSender, url, Token: Token);
    }

    /// <summary>
    /// Returns related-item counts keyed by child definition id. Nothing is requested when either
    /// id is missing or the instance id is blank, and the result is then empty.
    /// </summary>
    public async Task<ImmutableDictionary<long, RelatedItemCountJson>> GetRelatedItemCountsAsync(long? ObjectDefinitionId, string? ObjectInstanceId, CancellationToken Token = default)
    {
        var ret         = new Dictionary<long, RelatedItemCountJson>();
        if (ObjectDefinitionId is { } DefinitionId && ObjectInstanceId is { } InstanceId && InstanceId.IsNotBlank())
        {
            var url         = ApiClient.Shard.ApiHost.AbsoluteUri("api/v1/objectinstances/relateditemcounts/get",
                                                                    ("objectInstanceId", InstanceId ?? string.Empty),
                                                                    ("objectDefinitionId", $"{DefinitionId}"));
            // A null response is treated as an empty map. Each key and value is parsed as a long
            // with 0 on failure, so a key that fails to parse lands under 0. A later entry with
            // the same parsed key replaces the earlier one.
            foreach (var (ChildGuid, CountGuid) in await ApiClient.GetJsonAsync<ImmutableDictionary<string, string>>(ApiClient.DefaultSender, url, Token: Token) ?? [])
            {
                var ChildId = ChildGuid.Parse().AsLong().GetValue(0);
                var CountId = CountGuid.Parse().AsLong().GetValue(0);
                var Value   = new RelatedItemCountJson() { ParentDefinitionId = DefinitionId, ParentId = InstanceId, ChildDefinitionId = ChildId, Count = CountId };
                ret[Value.ChildDefinitionId] =  Value;
            }
        }
        return ret.ToImmutableDictionary();
    }

    /// <summary>
    /// Reduces field definitions to their ids. Null input gives an empty array, which GetPageAsync
    /// sends as [].
    /// </summary>
    protected ImmutableArray<string> GetFieldIds(IEnumerable<FieldDefinitionJson>? Input)
    {
        return (Input ?? []).Select(x => x.Id).ToImmutableArray();
    }


    int DefaultPageSize             { get; } = 200;

    /// <summary>
    /// These overloads differ only in whether a query filter and a field list are given. Field
    /// definitions are reduced to ids through GetFieldIds, and a missing list becomes empty, so
    /// every record is requested without a field list.
    /// </summary>
    public Task<ConcurrentPageWalker<string, ObjectInstanceJson>> GetQueryAsync(long?                           ObjectDefinitionId,                                                             CancellationToken Token = default) => InternalGetQueryAsync(ObjectDefinitionId, null,  GetFieldIds(null),     Token);
    public Task<ConcurrentPageWalker<string, ObjectInstanceJson>> GetQueryAsync(long?                           ObjectDefinitionId, SearchContainerJson     Query,                              CancellationToken Token = default) => InternalGetQueryAsync(ObjectDefinitionId, Query, GetFieldIds(null),     Token);
    public Task<ConcurrentPageWalker<string, ObjectInstanceJson>> GetQueryAsync(long?                           ObjectDefinitionId, IEnumerable<FieldDefinitionJson>    FieldIds,               CancellationToken Token = default) => InternalGetQueryAsync(ObjectDefinitionId, null,  GetFieldIds(FieldIds), Token);
    public Task<ConcurrentPageWalker<string, ObjectInstanceJson>> GetQueryAsync(long?                           ObjectDefinitionId, IEnumerable<string>                 FieldIds,               CancellationToken Token = default) => InternalGetQueryAsync(ObjectDefinitionId, null,  FieldIds,              Token);
    public Task<ConcurrentPageWalker<string, ObjectInstanceJson>> GetQueryAsync(long?                           ObjectDefinitionId, SearchContainerJson     Query, IEnumerable<FieldDefinitionJson> FieldIds, CancellationToken Token = default) => InternalGetQueryAsync(ObjectDefinitionId, Query, GetFieldIds(FieldIds), Token);
    public Task<ConcurrentPageWalker<string, ObjectInstanceJson>> GetQueryAsync(long?                           ObjectDefinitionId, SearchContainerJson     Query, IEnumerable<string>              FieldIds, CancellationToken Token = default) => InternalGetQueryAsync(ObjectDefinitionId, Query, FieldIds,              Token);

    /// <summary>
    /// Builds a page walker over a query. A null definition id, or a query with no matching
    /// records, returns the empty walker and makes no page requests. Otherwise the query runs once
    /// here, and each page the walker asks for reuses its result-set id with the walker's page
    /// index, size and token.
    /// </summary>
    async Task<ConcurrentPageWalker<string, ObjectInstanceJson>> InternalGetQueryAsync(long? ObjectDefinitionId, SearchContainerJson? Query, IEnumerable<string> FieldIds, CancellationToken Token = default)
    {
        ConcurrentPageWalker<string, ObjectInstanceJson> ret = ConcurrentPageWalkers.Empty<string, ObjectInstanceJson>();
        if (ObjectDefinitionId is { } DefId)
        {
            if (await GetQueryResultsAsync(DefId, Query, Token) is { } Result && Result.Count > 0)
            {
                // The field ids are copied once so that each page callback reuses the same array
                // instead of enumerating the caller's sequence again.
                var Fields                          = FieldIds.EmptyIfNull().ToImmutableArray();
                ret                                 = new ConcurrentPageWalker<string, ObjectInstanceJson>();
                ret.GetPageAsync                    = (async x =>
                                                        {
                                                            return new GetPageResponse<ObjectInstanceJson>()
                                                            {
                                                                Values  = await GetPageAsync(DefId, Result.Id, x.Page, Fields, x.PageSize, x.Token)
                                                            };
                                                        });
            }
        }
        return ret;
    }


    /// <summary>
    /// The insert overloads pass a null id so UpsertAsync sends no instance id. The long overloads
    /// format the definition id by interpolation, so a null long becomes an empty string.
    /// </summary>
    public Task<string> InsertAsync(string      ObjectDefinitionId, CommandBuilder Fields,  CancellationToken Token = default)                                  => UpsertAsync(ObjectDefinitionId, null,                Fields,    Token);
    public Task<string> InsertAsync(long?       ObjectDefinitionId, CommandBuilder Fields,  CancellationToken Token = default)                                  => InsertAsync($"{ObjectDefinitionId}",                 Fields,     Token);
    public Task<string> UpdateAsync(long?       ObjectDefinitionId, string         Id,      CommandBuilder Fields, CancellationToken Token = default)           => UpdateAsync($"{ObjectDefinitionId}",                 Id, Fields, Token);
    public Task<string> UpsertAsync(long?       ObjectDefinitionId, string?        Id,      CommandBuilder Fields, CancellationToken Token = default)           => UpsertAsync($"{ObjectDefinitionId}",                 Id, Fields, Token);
    public Task<string> UpdateAsync(string      ObjectDefinitionId, string         Id,      CommandBuilder Fields, CancellationToken Token = default)           => UpsertAsync(ObjectDefinitionId,                      Id, Fields, Token);

    /// <summary>
    /// Saves field values by posting form-style key/value pairs to the edit endpoint. A list is
    /// used instead of a dictionary because isMatchField repeats for every field. The
    /// objectInstanceId pair is added only for a non-blank Id.
    /// </summary>
    public async Task<string> UpsertAsync(string ObjectDefinitionId, string? Id, CommandBuilder Fields, CancellationToken Token = default)
    {
        var ret             = Id ?? string.Empty;
        var path            = ApiClient.Shard.ApiHost.AbsoluteUri("api/v1/objectinstances/instance/editinstancedata");
        var json            = new List<KeyValuePair<string, string>>()
                            {
                                KeyValuePair.Create("objectDefinitionId",           ObjectDefinitionId)
                            };
        if (Id.IsNotBlank())
        {
            json.Add(KeyValuePair.Create("objectInstanceId", Id));
        }
        // Fields are numbered from zero. Fields a then b produce isMatchField=0,
        // fieldObjectInstancePairs[0].Key=a and [0].Value, then the same three pairs with index 1.
        // A null key or value is sent as an empty string.
        foreach (var (Index, Item) in Fields.WithIndexes())
        {
            var (FieldId, FieldValue)   = Item;
            json.Add(KeyValuePair.Create("isMatchField"                 ,   $"{Index}"));
            json.Add(KeyValuePair.Create($"fieldObjectInstancePairs[{Index}].Key"   ,   FieldId ?? string.Empty));
            json.Add(KeyValuePair.Create($"fieldObjectInstancePairs[{Index}].Value" ,   FieldValue ?? string.Empty));
        }

        var request         = ApiClient.HttpRequestMessageBuilder.HttpPost();
        var msg             = await ApiClient.GetResponseAsync(ApiClient.DefaultSender, path, json, request, Token);
        var x               = await msg.Content.ReadAsStringAsync(Token);
        var doc             = new HtmlDocument();
        doc.LoadHtml(x);
        // The saved id is read from the data-db-id attribute of the first li at this path. If that
        // node or attribute is missing or blank, the passed id is returned, which is empty for an
        // insert.
        if (doc.DocumentNode.SelectSingleNode("/html/body/div/div/div/ol/li") is { } li)
        {
            if (li.GetAttributeValue("data-db-id", string.Empty) is { } ArtifactId && ArtifactId.IsNotBlank())
            {
                ret             = ArtifactId;
            }
        }
        return ret;
    }

    /// <summary>
    /// Loads an instance's edit page and lists the related entries shown in its pivot table.
    /// Returns null when the id is blank, the page text is blank, or loading the HTML throws; the
    /// exception is discarded.
    /// </summary>
    public async Task<ObjectInstanceHtml?> GetObjectHtmlAsync(string? Id, CancellationToken Token = default)
    {
        ObjectInstanceHtml? ret             = null;
        var html            = await GetObjectHtmlInternalAsync(Id, Token);
        if (html.IsNotBlank())
        {
            HtmlDocument? doc                   = null;
            try
            {
                doc                             = new HtmlDocument();
                doc.LoadHtml(html);
            }
            catch (Exception e)
            {
                e.Ignore();
            }
            if (doc is { } Doc)
            {
                // Entries are the li items under ol in the fourth div of the div with id
                // pivot-table. If that div or list is missing, x is null, the loop runs zero
                // times, and Scheduled is empty.
                var      x                      = Doc.DocumentNode.SelectSingleNode("/html/body/div/div[@id='pivot-table']/div[4]")?.SelectNodes("ol/li");
                List<RelatedEntityHtml> ret2    = new List<RelatedEntityHtml>();
                foreach (var node in x.EmptyIfNull())
                {
                    var guid        = node.GetAttributeValue("data-db-id", string.Empty);
                    var objdef      = node.GetAttributeValue("data-objectdefinition-id", string.Empty);
                    var text        = node.SelectSingleNode("div[@class='unlocked']")?.InnerText;

                    // An entry is kept only when it has a non-blank data-db-id and a definition id
                    // that parses to a long above zero. A missing unlocked div gives an empty
                    // Name.
                    if (guid.IsNotBlank() && objdef.Parse().AsLong().TryGetValue() is { } intid && intid > 0)
                    {
                        RelatedEntityHtml rel           = new RelatedEntityHtml()
                        {
                            Name                            = text ?? String.Empty,
                            ObjectDefinitionId              = intid,
                            ObjectInstanceId                = guid ?? String.Empty
                        };
                        ret2.Add(rel);
                    }
                }

                // Both the raw HTML and the parsed document are kept next to the entries, so
                // callers can query the page again without reparsing.
                ret                             = new ObjectInstanceHtml()
                                                {
                                                    Html                            = html,
                                                    Document                        = doc,
                                                    Scheduled                       = ret2.ToImmutableArray()
                };

            }

        }
        return ret;
    }

    /// <summary>
    /// Sends a GET to the same edit endpoint UpsertAsync posts to, with the id in the query string,
    /// and reads the body as text. A blank id returns null without any request.
    /// </summary>
    async Task<string?> GetObjectHtmlInternalAsync(String? Id, CancellationToken Token = default)
    {
        String? ret             = null;
        if (Id.IsNotBlank())
        {
            var url         = ApiClient.Shard.ApiHost.AbsoluteUri("api/v1/objectinstances/instance/editinstancedata", ("objectInstanceId", Id ?? String.Empty));
            var req         = ApiClient.HttpRequestMessageBuilder.HttpGet();
            ret             = await (await ApiClient.GetResponseAsync(ApiClient.DefaultSender, url, Request: req, Token: Token)).Content.ReadAsStringAsync(Token);
        }
        return ret;
    }
}
