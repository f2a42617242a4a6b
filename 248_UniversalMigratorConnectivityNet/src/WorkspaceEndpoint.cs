/*
 * Wraps workspace operations for one API client: listing, get-or-create, and profile-attribute
 * updates. The ListAsync overloads lead to ListPagesAsync. It expands the request into cabinets,
 * builds one condition search per cabinet and streams that search's result pages. ListAsync then
 * flattens those pages into single results. GetOrAddAsync picks a client or matter route from the
 * request's runtime type, and UpdateAsync sends a PUT with attributes in the body and flags in the
 * query string, both through the client's authenticated builder and default sender.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Web;
using System.Net.Http.Json;

public class WorkspaceEndpoint(ApiClient Client) : Endpoint(Client)
{
    /// <summary>
    /// Falls back to the client's default cabinet when no cabinet id is given.
    /// </summary>
    public IAsyncEnumerable<NevJson> ListAsync(CancellationToken Token = default) => ListAsync(this.ApiClient.DefaultCabinet, Token);
    public IAsyncEnumerable<NevJson> ListAsync(string CabinetId, CancellationToken Token = default)
    {
        var request = new WorkspaceListRequest() { CabinetId = CabinetId };
        return ListAsync(request, Token);
    }

    /// <summary>
    /// List all workspaces in a cabinet, optionally with various filters
    /// </summary>
    public async IAsyncEnumerable<NevJson> ListAsync(WorkspaceListRequest Request, [EnumeratorCancellation] CancellationToken Token = default)
    {
        await foreach (var page in ListPagesAsync(Request, Token).DefaultAwait())
            foreach (var result in page.Results) yield return result;
    }



    /// <summary>
    /// List all workspaces in a cabinet page by page, optionally with various filters
    /// </summary>
    public async IAsyncEnumerable<SearchResultPageJson> ListPagesAsync(WorkspaceListRequest Request, [EnumeratorCancellation] CancellationToken Token = default)
    {
        // Cabinets are searched one after another, so every page from one cabinet is yielded
        // before the next cabinet's search starts.
        var cabinets = await this.ApiClient.AllCabinets<WorkspaceListRequest>(Request).DefaultAwait();
        foreach (var item in cabinets)
        {
            // Page size is fixed at 100 per search page.
            var filter = new ConditionSearchFilter()
            {
                PageSize = 100,
                Include_Workspaces = true,
                AttributeDefinitionIds = (await this.ApiClient.Caching.CabinetAttribute.IdsAsync(item, Token).DefaultAwait())
                    .SelectMany(x => new[] { x, AttributeDefinitions.DescriptionId(x) }, (x, y) => y).ToImmutableHashSet(),
                Criteria = SearchConditions.Empty
                    .And(SearchField.Extension, NdFileExtensions.Workspace)
                    .And(item.SearchFilter)
            };
            var search = SearchRequests.Cabinet(item.CabinetId, filter);
            // Pages are pulled lazily from the search endpoint and handed straight to the caller
            // with the same cancellation token.
            await foreach (var page in ApiClient.Search.ListPagesAsync(search, Token).DefaultAwait())
                yield return page;
        }
    }

    #region CreateOrGet
    /// <summary>
    /// This method will return the workspace if it exists, or create a new one if it doesn't.
    /// Only client and matter workspaces are supported.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    /// <exception cref="NotImplementedException"></exception>

    public Task<EntityResponseJson> GetOrAddAsync(WorkspaceGetOrAddRequest Request, CancellationToken Token = default)
    {
        return GetOrAddInternalAsync(Request, Token);
    }
    protected async Task<EntityResponseJson> GetOrAddInternalAsync(WorkspaceGetOrAddRequest Request, CancellationToken Token = default)
    {
        string endpoint;

        // The route depends on the derived request type; any other subtype throws
        // NotImplementedException before any HTTP call.
        switch (Request)
        {
            case ClientWorkspaceGetOrAddRequest client:
                {
                    // A blank client key is rejected up front instead of producing a malformed
                    // path.
                    if (client.ClientKey.IsBlank())
                        throw new ArgumentOutOfRangeException(nameof(client.ClientKey));
                    // The key is normalized and then escaped, so a '/' in a key becomes %2F rather
                    // than starting a new path segment.
                    var escapedclient = Uri.EscapeDataString(AttributeHelpers.NormalizeKey(client.ClientKey));
                    endpoint = this.ApiClient.Application.Shard.ApiHost.AbsoluteUri($"panorama/cabinets/{Request.CabinetId}/clients/{escapedclient}/workspaces");
                    break;
                }
            case MatterWorkspaceGetOrAddRequest matter:
                {
                    if (matter.ClientKey.IsBlank())
                        throw new ArgumentOutOfRangeException(nameof(matter.ClientKey));
                    // A matter needs both keys; each is checked separately so the exception names
                    // the missing one.
                    if (matter.MatterKey.IsBlank())
                        throw new ArgumentOutOfRangeException(nameof(matter.MatterKey));
                    var escapedclient = Uri.EscapeDataString(AttributeHelpers.NormalizeKey(matter.ClientKey));
                    var escapedmatter = Uri.EscapeDataString(AttributeHelpers.NormalizeKey(matter.MatterKey));
                    // The matter route nests under the client route, so the client key is always
                    // part of it.
                    endpoint = this.ApiClient.Application.Shard.ApiHost.AbsoluteUri($"panorama/cabinets/{Request.CabinetId}/clients/{escapedclient}/matters/{escapedmatter}/workspaces");
                    break;
                }
            default:
                throw new NotImplementedException();
        }
        // Get-or-add is a plain GET on the API host; no request body is sent.
        var builder = this.ApiClient.AuthenticatedBuilder
                          .HttpGet()
                          .Uri(endpoint);
        return await this.ApiClient
                         .AcceptJsonAsync<EntityResponseJson>(this.ApiClient.DefaultSender, builder, Token)
                         .ThrowIfNullAsync()
                         .DefaultAwait();
    }
    #endregion CreateOrGet

    #region Update
    /// <summary>
    /// This method will update profile attributes on a workspace.
    /// </summary>
    public Task UpdateAsync(string WorkspaceId, WorkspaceUpdateRequest Request, CancellationToken Token = default)
    {
        return UpdateInternalAsync(WorkspaceId, Request, Token);
    }
    protected async Task UpdateInternalAsync(string WorkspaceId, WorkspaceUpdateRequest Request, CancellationToken Token = default)
    {
        var jsonbody = new Dictionary<string, object>();
        // Attribute keys are normalized into long ids with NormalizeIdLower; when the conversion
        // yields null, profile_attributes is left out and the body stays an empty object.
        var profile_attributes = Request.ProfileAttributes
                                        .EmptyIfNull()
                                        .Select(x => new KeyValuePair<long, string>(AttributeDefinitions.NormalizeIdLower(x.Key), x.Value))
                                        .ToArrayIfAny();
        if (profile_attributes is not null)
            jsonbody["profile_attributes"] = profile_attributes;

        // Both flags are always sent as literal "true" or "false", even when no attributes are
        // being updated.
        var parameters = new Dictionary<string, string>
        {
            ["profile_attributes[partial]"] = Request.ProfileAttributes_AllowPartial
                                                ? "true"
                                                : "false",
            ["profile_attributes[closed]"] = Request.ProfileAttributes_AllowClosed
                                                ? "true"
                                                : "false"
        };
        // index_priority is added only when the request sets one.
        if (Request.IndexPriority is not null)
        {
            parameters["index_priority"] = $"{Request.IndexPriority.ToQueryStringValue()}";
        }

        // Updates go to the upload host under v1_1, not to the API host used by get-or-add.
        var endpoint = this.ApiClient.Application.Shard.UploadHost
                           .AbsoluteUri($"/v1_1/c/workspaces/{WorkspaceId}",
                                        parameters
                                       );
        var builder = this.ApiClient.AuthenticatedBuilder
                    .HttpPut()
                    .Uri(endpoint)
                    .JsonContent(jsonbody);
        // The response body is deserialized as object and discarded, so the caller only sees
        // completion or an exception.
        await this.ApiClient
                  .AcceptJsonAsync<object>(this.ApiClient.DefaultSender, builder, Token)
                  .DefaultAwait();

    }
    #endregion Update


}
