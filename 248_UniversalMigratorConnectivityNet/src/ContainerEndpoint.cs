/*
 * Wraps the container calls of the document service's REST API: overview, get, create, update,
 * delete, paged listing and changes to a container's children. Each call formats the EnvId, builds
 * a URI on the shard's API host and sends it through the shared ApiClient's authenticated builder.
 * GetOrAddInternalAsync walks a path of folder names down from a parent, finding each name among
 * the folders listed under the current container and creating it when absent. The listing methods
 * follow skip tokens page by page and drop EnvIds already yielded. Two lock pools keyed by EnvId
 * serialize folder creation and child changes per container for callers sharing this endpoint.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class ContainerEndpoint : Endpoint
{
  /// <summary>
  /// Keyed by the parent EnvId in GetOrAddInternalAsync, so the re-check and create for one parent
  /// run one caller at a time, while different parents proceed in parallel.
  /// </summary>
  private EnvIdLockPool GetOrAddInternalAsync_Lock { get; } = new();
  
  /// <summary>
  /// Keyed by the target container EnvId and held only around the send in ModifyChildrenAsync.
  /// </summary>
  private EnvIdLockPool ModifyChildrenAsync_Lock { get; } = new();
  
  public ContainerEndpoint(ApiClient Client)
    : base(Client)
  {
  }

  /// <summary>
  ///   Retrieves an overview of the specified container.
  /// </summary>
  public async Task<ContainerOverviewJson?> GetOverviewAsync(EnvRequest Request, CancellationToken Token = default)
  {
    // Every method passes the EnvId through FormatColon before placing it in a URL path.
    string identifier = EnvIdHelpers.FormatColon(Request.EnvId);
    string uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(Paths.V1_Container + identifier + Paths.Overview);

    IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(uri);
    ContainerOverviewJson? response = await ApiClient.AcceptJsonAsync<ContainerOverviewJson>(ApiClient.DefaultSender, request, Token).DefaultAwait();

    // For some reason this endpoint does not return the Id of the Container
    if (response != null)
    {
      // The record copy keeps every returned field and sets Id from the request; a null response
      // stays null.
      response = response with { Id = Request.EnvId };
    }

    return response;
  }

  /// <summary>
  ///   Deletes the specified container.
  /// </summary>
  public async Task DeleteAsync(ContainerDeleteRequest Request, CancellationToken Token = default)
  {
    // Any DeleteMethod other than Delete or Destroy maps to SavePurge.
    string method = Request.Method switch
    {
      DeleteMethod.Delete => V1DeleteMethods.Delete,
      DeleteMethod.Destroy => V1DeleteMethods.Destroy,
      _ => V1DeleteMethods.SavePurge
    };

    string identifier = EnvIdHelpers.FormatColon(Request.EnvId);
    // The chosen method goes in the "method" query parameter, with EmptyAlternative used if the
    // constant is null.
    string uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(Paths.V1_Container + identifier, ("method", method ?? V1StringDefaults.EmptyAlternative));

    IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpDelete().Uri(uri);
    // The body is read as ErrorJson and discarded, so the caller only sees failures that
    // AcceptJsonAsync raises.
    _ = await ApiClient.AcceptJsonAsync<ErrorJson>(ApiClient.DefaultSender, request, Token).DefaultAwait();
  }

  /// <summary>
  ///   Updates the specified container.
  /// </summary>
  public async Task<NevJson?> UpdateAsync(ContainerUpdateRequest Request, CancellationToken Token = default)
  {
    // Only non-blank name and description values are added, so blank request fields are left out
    // of the query entirely.
    Dictionary<string, string> query = new();

    if (Request.Name.IsNotBlank())
    {
      query[V1Select.Name] = Request.Name;
    }

    if (Request.Description.IsNotBlank())
    {
      query[V1Select.Description] = Request.Description;
    }

    // NetDocuments expects custom attribute ids to be referenced in uppercase form (e.g. 9S).
    if (!Request.CustomAttributes.IsEmpty)
    {
      // Each custom attribute becomes "Id(Value)" and the pieces are joined with commas; for
      // example, if NormalizeIdUpper maps 9s to 9S, entries {9s: Alpha, 12: B} give
      // "9S(Alpha),12(B)".
      string custom = Request.CustomAttributes
        .Select(x => new { x, Id = AttributeDefinitions.NormalizeIdUpper(x.Key) })
        .Select(c => new { c, Value = c.x.Value })
        .Select(c => new { c, Format = $"{c.c.Id}({c.Value})" })
        .Select(c => c.Format)
        .JoinComma();

      query[V1Select.CustomId] = custom;
    }

    string identifier = EnvIdHelpers.FormatColon(Request.EnvId);
    string select = V2Select();
    // The query pairs below are appended with "&" directly after the select list built by
    // V2Select.
    string parts = Paths.V1_Container + identifier + Paths.V1_ContainerItem + select;

    foreach (KeyValuePair<string, string> pair in query)
    {
      (string key, string value) = pair;

      // Both key and value are URL-encoded, and pairs follow the dictionary's enumeration order.
      parts += "&" + HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(value);
    }

    string uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(parts);

    IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpPut().Uri(uri);

    // ThrowIfNullAsync turns a null body into an exception instead of returning null.
    return await ApiClient.AcceptJsonAsync<NevJson>(ApiClient.DefaultSender, request, Token).ThrowIfNullAsync().DefaultAwait();
  }

  /// <summary>
  /// Returns the folder for the last name in Request.Path, creating folders as needed, or the
  /// parent container itself when Path is empty.
  /// </summary>
  public Task<NevJson> GetOrAddAsync(ContainerGetOrAddRequest Request, int? Retries = null, CancellationToken Token = default)
  {
    return GetOrAddInternalAsync(Request, Token);
  }

  private Task<NevJson?> GetChildFolderAsync(string StartEnvId, string SafeName, CancellationToken Token)
  {
    // The EnvId kind picks which listing is searched; any other kind returns null, which makes
    // GetOrAddInternalAsync create the folder without a lookup.
    EnvIdKind kind = EnvIdKinds.Parse(StartEnvId);

    switch (kind)
    {
      // WORKSPACE: first look in workspace root entities.
      case EnvIdKind.Workspace:
        return GetChildFolderFromWorkspaceAsync(StartEnvId, SafeName, Token);

      // CABINET/FOLDER: first check direct container children
      case EnvIdKind.Cabinet or EnvIdKind.Folder:
        return GetChildFolderFromContainerAsync(StartEnvId, SafeName, Token);

      default:
        return Task.FromResult((NevJson?)null);
    }
  }

  private async Task<NevJson?> GetChildFolderFromWorkspaceAsync(string StartEnvId, string SafeName, CancellationToken Token)
  {
    // The filter is the folder class id, so only folders are listed; the workspace variant lists
    // the workspace's root contents rather than the container itself.
    ContainerListRequest base_request = new()
    {
      EnvId = StartEnvId,
      FilterType = FilterType.Include,
      Filter = SystemAttributeDefinitions.ClassId + NdFileExtensions.Folder
    };

    // Only class id, class name and name are requested, because the match below compares names
    // alone.
    string select = NameOnlySelect();
    IAsyncEnumerable<NevJson> page = ListWorkspaceRootContainersAsync(base_request, select, Token);

    return await FindFolderByNameAsync(page, SafeName, Token).DefaultAwait();
  }

  private async Task<NevJson?> GetChildFolderFromContainerAsync(string StartEnvId, string SafeName, CancellationToken Token)
  {
    ContainerListRequest base_request = new()
    {
      EnvId = StartEnvId,
      FilterType = FilterType.Include,
      Filter = SystemAttributeDefinitions.ClassId + NdFileExtensions.Folder
    };

    string select = NameOnlySelect();
    IAsyncEnumerable<NevJson> page = ListAsync(base_request, select, Token);

    return await FindFolderByNameAsync(page, SafeName, Token).DefaultAwait();
  }

  private async Task<NevJson?> FindFolderByNameAsync(IAsyncEnumerable<NevJson> Source, string SafeName, CancellationToken Token)
  {
    // In debug builds every page is fetched into a list before searching; otherwise the lazy
    // sequence stops at the first match, so later pages are never requested.
    bool is_debug = Build.IsDebug;
    IAsyncEnumerable<NevJson> iterate = Source;

    if (is_debug)
    {
      List<NevJson> debug_list = await Source.ToListAsync(Token).DefaultAwait();

      iterate = debug_list.ToAsyncEnumerable();
    }

    // Matches the first entry whose name equals the sanitized name exactly, or returns null when
    // no page has one.
    return await iterate.Where(x => x.Attributes.Name.AsText().Equals(SafeName)).FirstOrDefaultAsync(Token).DefaultAwait();
  }

  /// <summary>
  /// For ParentEnvId P and Path [A, B], A is found or created under P, then B under A, and B is
  /// returned.
  /// </summary>
  protected async Task<NevJson> GetOrAddInternalAsync(ContainerGetOrAddRequest Request, CancellationToken Token = default)
  {
    NevJson? container = null;
    string start_env_id = Request.ParentEnvId;
    string last_env_id = start_env_id;
    List<NevJson> match_history = [];

    foreach (string name in Request.Path)
    {
      // The sanitized name is used both for lookup and for creation, so a folder created here is
      // found under the same name on a later call.
      string safe_name = await ApiClient.SystemInfo.SanitizeFolderNameAsync(name, Token).DefaultAwait();

      NevJson? existing = await GetChildFolderAsync(start_env_id, safe_name, Token).DefaultAwait();

      // Not found by name: create it.
      if (existing == null)
      {
        // The first lookup runs without the lock; only a miss takes the per-parent lock and looks
        // again, so the common found case never waits.
        using (await GetOrAddInternalAsync_Lock.LockAsync(start_env_id, Token).DefaultAwait())
        {
          existing = await GetChildFolderAsync(start_env_id, safe_name, Token).DefaultAwait();

          // A Duplicate request can be processed while we waite for the critical code to finish
          if (existing == null)
          {
            // New folders are requested with UltraHigh index priority, and Request.SanitizeName is
            // passed on to the service.
            ContainerAddRequest add_folder_request = new()
            {
              Name = safe_name,
              EnvId = start_env_id,
              IndexPriority = IndexPriority.UltraHigh,
              SanitizeName = Request.SanitizeName
            };

            existing = await AddAsync(add_folder_request, Token: Token).DefaultAwait();
          }
        }
      }

      match_history.Add(existing);
      // The folder just resolved becomes the parent searched for the next name.
      start_env_id = existing.EnvId;
      last_env_id = existing.EnvId;
      container = existing;
    }

    ContainerGetRequest get_request = new() { EnvId = last_env_id };

    // container is still null only when Path had no names, in which case the parent itself is
    // fetched.
    container ??= await GetAsync(get_request, Token: Token).DefaultAwait();

    return container;
  }

  private string NameOnlySelect()
  {
    return new[] { Filter.ClassId, Filter.ClassName, Filter.Name }.JoinComma(1);
  }

  /// <summary>
  /// Attribute definition ids are turned into strings and appended after the default fields.
  /// </summary>
  private string V2Select(IEnumerable<long> AttributeDefinitionIds)
  {
    List<string> additional = [.. AttributeDefinitionIds.Select(x => x.ToString())];
    return V2Select(additional);
  }

  /// <summary>
  /// Builds the comma-separated field list sent as the select parameter; blank entries, including
  /// those from a null Additional, are dropped before joining.
  /// </summary>
  private string V2Select(IEnumerable<string>? Additional = null)
  {
    List<string> select = [];
    select.Add(Filter.Id);
    select.Add(Filter.Parent);
    select.Add(Filter.IsInCabinet);
    select.Add(Filter.SortOrder);
    select.Add(Filter.A51Bookmarked);
    select.Add(Filter.ClassName);
    select.Add(Filter.MimeType);
    select.Add(Filter.Locked);
    select.Add(Filter.Name);
    select.Add(Filter.Profile);
    select.Add(Filter.SIdx);
    select.Add(Filter.IndexTime);
    select.Add(Filter.IsCitation);
    select.Add(Filter.OriginalId);
    select.Add(Filter.EnvId);
    select.Add(Filter.Extension);
    select.Add(Filter.CabinetId);
    select.Add(Filter.IsWorkspace);
    select.Add(Filter.IsInWorkspace);
    select.Add(Filter.CreatedBy);
    select.Add(Filter.SortOrder);
    select.Add(Filter.Size);
    select.Add(Filter.LastIndexTime);
    select.Add(Filter.ModifiedBy);
    select.Add(Filter.ClassId);
    select.Add(Filter.Version);
    select.Add(Filter.IsFile);
    select.Add(Filter.CreateTime);
    select.Add(Filter.ModifiedTime);
    select.AddRange(Additional.EmptyIfNull());

    return select.WhereIsNotBlank().JoinComma();
  }

  /// <summary>
  /// Retries is not used here; the create call is made once.
  /// </summary>
  public async Task<NevJson?> AddAsync(ContainerAddRequest Request, int? Retries = null, CancellationToken Token = default)
  {
    try
    {
      return await AddInternalAsync(Request, Token).DefaultAwait();
    }
    // Create an exception that can be validated independent fo the HTTP stack
    catch (ApiClientException Exception)
    {
      // The HTTP-level exception is replaced by one from ApiClientExceptions.Create carrying the
      // status code, message and the original request; any other exception is rethrown unchanged
      // after Ignore.
      Exception.Ignore();
      throw ApiClientExceptions.Create(Exception.StatusCode, Exception.Message, Request);
    }
    catch (Exception Exception)
    {
      Exception.Ignore();
      throw;
    }
  }

  protected async Task<NevJson?> AddInternalAsync(ContainerAddRequest Request, CancellationToken Token = default)
  {
    IndexPriority default_priority = IndexPriority.UltraHigh;
    // A request without an index priority falls back to the UltraHigh default passed to
    // ToQueryStringValue.
    long priority = Request.IndexPriority.ToQueryStringValue(default_priority);
    string uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(Paths.V1_ContainerCreate, (V1Parameters.Priority, $"{priority}"));

    // Name, parent EnvId and the sanitize flag go as form fields; a null SanitizeName is sent as
    // "False".
    Dictionary<string, string> form_encoded = new()
    {
      [V1Select.Name] = Request.Name,
      [V1Select.EnvId] = Request.EnvId,
      [V1Select.Sanitize] = $"{Request.SanitizeName ?? false}"
    };

    IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpPost().Uri(uri).FormContent(form_encoded);

    // The create response is only used for its EnvId; the container is then fetched again through
    // GetAsync, so callers get the same fields a plain get returns.
    EntityResponseJson? create_result = await ApiClient.AcceptJsonAsync<EntityResponseJson>(ApiClient.ExpectBadRequestSender, request, Token).ThrowIfNullAsync().DefaultAwait();

    return await GetAsync(new ContainerGetRequest { EnvId = create_result.StandardAttributes.EnvId }, Token: Token).DefaultAwait();
  }

  /// <summary>
  /// Retrieves the attributes of the specified container.
  /// </summary>
  public Task<NevJson?> GetAsync(ContainerGetRequest Request, int? Retries = null, CancellationToken Token = default)
  {
    // Retries is passed to the base InvokeAsync, which runs GetInternalAsync.
    return InvokeAsync(() => GetInternalAsync(Request, Token), Retries);
  }

  protected async Task<NevJson?> GetInternalAsync(ContainerGetRequest Request, CancellationToken Token = default)
  {
    // The select holds the default fields plus the requested attribute definition ids.
    string select = V2Select(Request.AttributeDefinitionIds);
    string identifier = EnvIdHelpers.FormatColon(Request.EnvId);
    // Q: How do I get AttributeDefinitions for the EnvId?
    // A: https://ndws.netvoyage.com/ndws/help/V1_Apis_Employee_On_Premises/GET__v1_container__iEnvID__attributes.htm
    string uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(Paths.V1_Container + identifier + Paths.Attributes, (V2Parameters.Select, select ?? V1StringDefaults.EmptyAlternative));
    IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(uri);

    return await ApiClient.AcceptJsonAsync<NevJson>(ApiClient.DefaultSender, request, Token).ThrowIfNullAsync().DefaultAwait();
  }

  public IAsyncEnumerable<NevJson> ListWorkspaceRootContainersAsync(ContainerListRequest Request, string? Select = null, [EnumeratorCancellation] CancellationToken Token = default)
  {
    string identifier = EnvIdHelpers.FormatColon(Request.EnvId);
    // Lists the container's contents path, unlike ListAsync, which lists the plain container path.
    string uri = Paths.V1_Container + identifier + Paths.Contents;

    return ListAsync(uri, Request.Filter, Request.FilterType, null, Select, Token);
  }

  public IAsyncEnumerable<NevJson> ListAsync(ContainerListRequest Request, string? Select = null, [EnumeratorCancellation] CancellationToken Token = default)
  {
    string identifier = EnvIdHelpers.FormatColon(Request.EnvId);
    string uri = Paths.V1_Container + identifier;

    return ListAsync(uri, Request.Filter, Request.FilterType, null, Select, Token);
  }

  /// <summary>
  /// Pages through RelativeUri, starting from EmptyAlternative as the skip token and the full
  /// V2Select field list when Select is null; the seen-EnvId set spans the whole enumeration, not
  /// one page.
  /// </summary>
  public async IAsyncEnumerable<NevJson> ListAsync(string RelativeUri, string? Filter, FilterType FilterType, long? Top = null, string? Select = null, [EnumeratorCancellation] CancellationToken Token = default)
  {
    string seed_skip_token = V1StringDefaults.EmptyAlternative;
    Select ??= V2Select();
    HashSet<string> envids = [];
    SearchResultPageJson? page = null;

    string? skip_token = seed_skip_token;

    while (true)
    {
      SearchResultPageJson? result = await GetPageAsync(RelativeUri, Filter, FilterType, skip_token, Top, Select, Token).DefaultAwait();
      page = result;

      foreach (NevJson item in page.Results)
      {
        // Unfortunately this EnvId is duplicated between pages
        // in the case that the results are being returned in reverse chronological order 
        // Within a same page EnvIds are unique.
        // This is a band-aid approach which allows us to return unique Nev Json
        // created when we are filtering in both inclusive and exclusive modes.
        if (!envids.Add(item.EnvId))
        {
          continue;
        }

        yield return item;
      }

      // The next request uses the token from this page, and paging goes on even if every item on
      // the page was a duplicate.
      skip_token = page.SkipToken;

      // Paging stops on an empty page or a blank skip token, whichever comes first.
      if (page.Results.Count == 0 || skip_token.IsBlank())
      {
        // exit if no results or no skip token
        yield break;
      }
    }
  }

  /// <summary>
  /// Retries is not used; items come from ListRootPagesAsync with the same cross-page EnvId
  /// de-duplication as ListAsync.
  /// </summary>
  public async IAsyncEnumerable<NevJson> ListRootAsync(CabinetSearchRequest Request, int? Retries = null, [EnumeratorCancellation] CancellationToken Token = default)
  {
    HashSet<string> envids = [];

    await foreach (SearchResultPageJson page in ListRootPagesAsync(Request, Token).DefaultAwait())
    {
      foreach (NevJson item in page.Results)
      {
        // Unfortunately this EnvId is duplicated between pages
        // in the case that the results are being returned in reverse chronological order 
        // Within a same page EnvIds are unique.
        // This is a band-aid approach which allows us to return unique Nev Json
        // created when we are filtering in both inclusive and exclusive modes.
        if (!envids.Add(item.EnvId))
        {
          continue;
        }

        yield return item;
      }
    }
  }

  /// <summary>
  /// The first page uses the request as given; each later page copies the request with only
  /// Filter.SkipToken replaced, and paging stops when the token is blank, even if the page still
  /// had results.
  /// </summary>
  public async IAsyncEnumerable<SearchResultPageJson> ListRootPagesAsync(CabinetSearchRequest Request, [EnumeratorCancellation] CancellationToken Token = default)
  {
    SearchResultPageJson? page = await GetRootPageAsync(Request, Token).DefaultAwait();

    while (page != null)
    {
      yield return page;

      string? skip_token = page.SkipToken;

      if (!skip_token.IsNotBlank())
      {
        // exit if no skip token
        yield break;
      }

      CabinetSearchRequest paged_search_request = Request with
      {
        Filter = Request.Filter with { SkipToken = skip_token }
      };

      page = await GetRootPageAsync(paged_search_request, Token).DefaultAwait();
    }
  }

  protected Task<SearchResultPageJson> GetPageAsync(string RelativeUri, string? Filter, FilterType FilterType, string? SkipToken, long? Top = null, string? Select = null, CancellationToken Token = default)
  {
    // Page size defaults to 100 when Top is null.
    Top ??= 100;

    // Any FilterType other than Exclude is sent as include.
    string include_exclude = FilterType == FilterType.Exclude ? V2FilterParameters.Exclude : V2FilterParameters.Include;
    string include_or_exclude = include_exclude;
    string partial = V2PartialParameters.Partial;

    // Every parameter is always sent; null values become EmptyAlternative, and the evaluation
    // model is always partial.
    string uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(RelativeUri, (V2Parameters.Select, Select ?? V1StringDefaults.EmptyAlternative), (V2Parameters.SkipToken, SkipToken ?? V1StringDefaults.EmptyAlternative), (V2Parameters.Top, $"{Top}"), (V2Parameters.Filter, Filter ?? V1StringDefaults.EmptyAlternative), (V2Parameters.IncludeOrExclude, include_or_exclude ?? V1StringDefaults.EmptyAlternative),
      (V2Parameters.EvaluationModel, partial ?? V1StringDefaults.EmptyAlternative));

    IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(uri);

    return ApiClient.AcceptJsonAsync<SearchResultPageJson>(ApiClient.DefaultSender, request, Token).ThrowIfNullAsync();
  }

  public Task<SearchResultPageJson> GetRootPageAsync(CabinetSearchRequest Request, CancellationToken Token)
  {
    // Only non-blank filter parameters are kept; values are URL-encoded, keys are not, and the
    // pairs are joined with "&" after ContentsQuery.
    string parameters = Request.Filter.GetUriParameters().Where(x => x.Value.IsNotBlank()).Select(x => x.Key + "=" + HttpUtility.UrlEncode(x.Value)).Join("&");
    string uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(Paths.V1_Cabinet + Request.CabinetId + Paths.ContentsQuery + parameters);
    IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(uri);

    return ApiClient.AcceptJsonAsync<SearchResultPageJson>(ApiClient.DefaultSender, request, Token).ThrowIfNullAsync();
  }

  /// <summary>
  /// The form holds the Content pairs first and then one Children entry per child id, repeating
  /// that key; the request is built before the lock is taken.
  /// </summary>
  private async Task ModifyChildrenAsync(string EnvId, ImmutableList<string> Children, IEnumerable<KeyValuePair<string, string>> Content, int? Retries = null, CancellationToken Token = default)
  {
    string identifier = EnvIdHelpers.FormatColon(EnvId);
    string uri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(Paths.V1_ContainerChildren + identifier);
    List<KeyValuePair<string, string>> form_content = [];
    form_content.AddRange(Content);
    form_content.AddRange(Children.Select(x => KeyValuePair.Create(V1Editables.Children, x)));
    ImmutableList<KeyValuePair<string, string>> form_encoded = form_content.ToImmutableList();
    IHttpRequestMessageBuilder request = ApiClient.AuthenticatedBuilder.HttpPost().Uri(uri).FormContent(form_encoded);

    using (await ModifyChildrenAsync_Lock.LockAsync(EnvId, Token).DefaultAwait())
    {
      // The response is discarded, so only exceptions from SendMessageAsync reach the caller.
      _ = await ApiClient.SendMessageAsync(ApiClient.DefaultSender, request, Token).DefaultAwait();
    }
  }

  /// <summary>
  /// Sends the add action with the two inherit flags formatted by string interpolation, through the
  /// per-container lock in ModifyChildrenAsync.
  /// </summary>
  public Task AddChildrenAsync(ContainerAddChildrenRequest Request, int? Retries = null, CancellationToken Token = default)
  {
    List<KeyValuePair<string, string>> query =
    [
      KeyValuePair.Create(V1Parameters.Action, V1Actions.Add),
      KeyValuePair.Create(V1Parameters.InheritProfile, $"{Request.InheritProfile}"),
      KeyValuePair.Create(V1Parameters.InheritAct, $"{Request.InderitAct}")
    ];

    return ModifyChildrenAsync(Request.EnvId, Request.Children, query, Retries, Token);
  }

  /// <summary>
  /// Sends only the remove action alongside the child ids.
  /// </summary>
  public Task RemoveChildrenAsync(ContainerRemoveChildrenRequest Request, int? Retries = null, CancellationToken Token = default)
  {
    List<KeyValuePair<string, string>> query =
    [
      KeyValuePair.Create(V1Parameters.Action, V1Actions.Remove)
    ];

    return ModifyChildrenAsync(Request.EnvId, Request.Children, query, Retries, Token);
  }
}
