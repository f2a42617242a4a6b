/*
 * Builds URLs and sends HTTP requests for one REST resource, with the resource path supplied by
 * each subclass's UriFragment. Each call composes query parameters: a fields list from
 * FieldExtractor and, for pages, a one-based page number. It resolves the absolute URI through
 * ApiClient.Shard.Api and issues GET, POST, PATCH or DELETE through ApiClient. It then unwraps the
 * ResponseJson envelope, throwing ApiClientException when the response carries errors.
 * Endpoint<TJson> fixes the type argument to one JSON record type, and GetQuery adapts paging to
 * ConcurrentPageWalker.
 */
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Lawmatics;

public abstract class Endpoint : DisplayClass
{
  /// <summary>
  /// Must be set at creation; it supplies the shard URI builder and the HTTP verbs used by every
  /// request.
  /// </summary>
  public required ApiClient ApiClient { get; init; }

  /// <summary>
  /// Resource path such as "people"; item calls append "/{Id}". Insert and page calls throw
  /// InvalidOperationException when this returns null.
  /// </summary>
  protected abstract string? UriFragment();

  /// <summary>
  /// Every parameter set starts from a fresh case-insensitive dictionary, so "Fields" and "fields"
  /// are the same key.
  /// </summary>
  protected virtual IDictionary<string, string> Parameters<TCustom>() =>
    new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

  protected virtual IDictionary<string, string> FieldParameters<TCustom>()
  {
    IDictionary<string, string> Parameters = this.Parameters<TCustom>();
    // Only CustomContactTypeJson yields a computed list; every other type yields AllFields.
    string? Fields = FieldExtractor.Fields<TCustom>();
    Parameters.Set("fields", Fields);
    return Parameters;
  }

  protected virtual IDictionary<string, string> PageParameters<TCustom>(long Page)
  {
    // Callers count pages from zero while the request is one-based: Page 0 sends page=1, and Page
    // 4 sends page=5.
    long CurrentPage = Page + 1;
    IDictionary<string, string> Parameters = this.Parameters<TCustom>();
    Parameters.Set("page", $"{CurrentPage}");
    return Parameters;
  }

  protected IDictionary<string, string> DefaultParameters<TCustom>() =>
    this.Parameters<TCustom>(this.FieldParameters<TCustom>());

  /// <summary>
  /// Starts from FieldParameters and then applies each given dictionary, in argument order, through
  /// Set.
  /// </summary>
  protected IDictionary<string, string> Parameters<TCustom>(
    params IDictionary<string, string>[] Parameters
  )
  {
    IDictionary<string, string> ret = this.FieldParameters<TCustom>();
    foreach (IDictionary<string, string> Parameter in Parameters) { ret.Set(Parameter); }
    return ret;
  }

  /// <summary>
  /// Item calls pass ThrowOnError as true, so an errors payload raises an exception instead of
  /// returning Data.
  /// </summary>
  public Task<TCustom?> SelectItemAsync<TCustom>(
    string Id,
    CancellationToken Token = default
  ) => this.GetResponseDataAsync(true, () => this.SelectResponseAsync<TCustom>(Id, Token));

  public Task<TCustom?> InsertItemAsync<TCustom>(
    object Request,
    CancellationToken Token = default
  ) => this.GetResponseDataAsync(true, () => this.InsertResponseAsync<TCustom>(Request, Token));

  public Task<TCustom?> UpdateItemAsync<TCustom>(
    string Id,
    object Request,
    CancellationToken Token = default
  ) => this.GetResponseDataAsync(true, () => this.UpdateResponseAsync<TCustom>(Id, Request, Token));

  public Task<TCustom?> UpsertItemAsync<TCustom>(
    string Id,
    object Request,
    CancellationToken Token = default
  ) => this.GetResponseDataAsync(true, () => this.UpsertResponseAsync<TCustom>(Id, Request, Token));

  /// <summary>
  /// Returns null when the request yields no response; otherwise it checks Errors before handing
  /// back the envelope.
  /// </summary>
  protected async Task<TResponse?> GetResponseAsync<TResponse>(
    bool ThrowOnError,
    Func<Task<TResponse?>> ResponseAsync
  )
    where TResponse : ResponseJson
  {
    TResponse? ret = null;
    if (await ResponseAsync() is { } Response)
    {
      if (ThrowOnError && Response.Errors is { } Errors) { throw new ApiClientException(Errors); }

      ret = Response;
    }

    return ret;
  }

  /// <summary>
  /// Unwraps the envelope's Data; a missing response gives default(TCustom).
  /// </summary>
  protected async Task<TCustom?> GetResponseDataAsync<TCustom>(
    bool ThrowOnError,
    Func<Task<ResponseJson<TCustom>?>> ResponseAsync
  )
  {
    TCustom? ret = default(TCustom);
    if (await this.GetResponseAsync(ThrowOnError, ResponseAsync) is { } Response) { ret = Response.Data; }
    return ret;
  }

  /// <summary>
  /// The response body is discarded; the task only completes, or throws ApiClientException on
  /// reported errors.
  /// </summary>
  public Task DeleteAsync(string Id, CancellationToken Token = default) =>
    this.GetResponseAsync(true, () => this.DeleteResponseAsync(Id, Token));

  /// <summary>
  /// Numeric ids are formatted as text and sent through the string overload.
  /// </summary>
  public Task<ResponseJson> DeleteResponseAsync(long Id, CancellationToken Token = default) =>
    this.DeleteResponseAsync($"{Id}", Token);

  public virtual Task<ImmutableArray<TCustom>?> GetPageAsync<TCustom>(
    long Page,
    CancellationToken Token = default
  ) => this.GetResponseDataAsync(true, () => this.GetPageResponseAsync<TCustom>(Page, Token));

  public Task<ResponseJson> DeleteResponseAsync(string Id, CancellationToken Token = default)
  {
    string UriFragment = $"{this.UriFragment()}/{Id}";
    // A delete has no record type, so object is used for the field list, which yields AllFields.
    IDictionary<string, string> Parameters = this.DefaultParameters<object>();
    string AbsoluteUri = this.ApiClient.Shard.Api.AbsoluteUri(UriFragment, Parameters);
    return this.ApiClient.DeleteAsync<ResponseJson>(AbsoluteUri, Token);
  }

  public virtual Task<ResponseJson<TCustom>?> SelectResponseAsync<TCustom>(
    string Id,
    CancellationToken Token = default
  )
  {
    string UriFragment = $"{this.UriFragment()}/{Id}";
    IDictionary<string, string> Parameters = this.DefaultParameters<TCustom>();
    string AbsoluteUri = this.ApiClient.Shard.Api.AbsoluteUri(UriFragment, Parameters);
    return this.ApiClient.GetAsync<ResponseJson<TCustom>>(AbsoluteUri, Token);
  }

  public virtual Task<ResponseJson<TCustom>?> InsertResponseAsync<TCustom>(
    object Request,
    CancellationToken Token = default
  )
  {
    string UriFragment = this.UriFragment() ?? throw new InvalidOperationException();
    IDictionary<string, string> Parameters = this.DefaultParameters<TCustom>();
    string AbsoluteUri = this.ApiClient.Shard.Api.AbsoluteUri(UriFragment, Parameters);
    return this.ApiClient.PostAsync<ResponseJson<TCustom>>(AbsoluteUri, Request, Token);
  }

  /// <summary>
  /// A blank Id creates the record with POST; any other Id goes to UpdateResponseAsync, which
  /// subclasses may override.
  /// </summary>
  public virtual Task<ResponseJson<TCustom>?> UpsertResponseAsync<TCustom>(
    string Id,
    object Request,
    CancellationToken Token = default
  ) =>
    Id.IsBlank() ?
      this.InsertResponseAsync<TCustom>(Request, Token)
    : this.UpdateResponseAsync<TCustom>(Id, Request, Token);

  /// <summary>
  /// Updates send PATCH to "{fragment}/{Id}".
  /// </summary>
  public virtual Task<ResponseJson<TCustom>?> UpdateResponseAsync<TCustom>(
    string Id,
    object Request,
    CancellationToken Token = default
  )
  {
    string UriFragment = $"{this.UriFragment()}/{Id}";
    IDictionary<string, string> Parameters = this.DefaultParameters<TCustom>();
    string AbsoluteUri = this.ApiClient.Shard.Api.AbsoluteUri(UriFragment, Parameters);
    return this.ApiClient.PatchAsync<ResponseJson<TCustom>>(AbsoluteUri, Request, Token);
  }

  public virtual Task<
    ResponseJson<ImmutableArray<TCustom>?>?
  > GetPageResponseAsync<TCustom>(long Page, CancellationToken Token = default)
  {
    string UriFragment = this.UriFragment() ?? throw new InvalidOperationException();
    // The page parameters are merged after the default ones, so the query carries both the fields
    // list and the page number.
    IDictionary<string, string> Parameters = this.Parameters<TCustom>(
      this.DefaultParameters<TCustom>(),
      this.PageParameters<TCustom>(Page)
    );
    string AbsoluteUri = this.ApiClient.Shard.Api.AbsoluteUri(UriFragment, Parameters);
    return this.ApiClient.GetAsync<ResponseJson<ImmutableArray<TCustom>?>>(AbsoluteUri, Token);
  }

  /// <summary>
  /// Adapts page fetching for ConcurrentPageWalker: each page index and token it asks for is passed
  /// to GetPageAsync, and the returned array becomes that page's Values.
  /// </summary>
  public ConcurrentPageWalker<string, TCustom> GetQuery<TCustom>() =>
    new ConcurrentPageWalker<string, TCustom>
    { GetPageAsync = async x => new GetPageResponse<TCustom> {
      Values = await this.GetPageAsync<TCustom>(x.Page, x.Token)
    } };
}

/// <summary>
/// Binds the generic calls to one JSON type so subclasses only supply UriFragment; the Response
/// methods stay virtual so a subclass can override them, for example to use another HTTP verb.
/// </summary>
public abstract class Endpoint<TJson> : Endpoint
  where TJson : JsonBase
{
  public Task<TJson?> SelectItemAsync(string Id, CancellationToken Token = default) =>
    this.SelectItemAsync<TJson>(Id, Token);

  public Task<TJson?> InsertItemAsync(object Request, CancellationToken Token = default) =>
    this.InsertItemAsync<TJson>(Request, Token);

  public Task<TJson?> UpdateItemAsync(string Id, object Request, CancellationToken Token = default) =>
    this.UpdateItemAsync<TJson>(Id, Request, Token);

  public Task<TJson?> UpsertItemAsync(string Id, object Request, CancellationToken Token = default) =>
    this.UpsertItemAsync<TJson>(Id, Request, Token);

  public Task<ImmutableArray<TJson>?> GetPageAsync(long Page, CancellationToken Token = default) =>
    this.GetPageAsync<TJson>(Page, Token);

  public virtual Task<ResponseJson<TJson>?> SelectResponseAsync(
    string Id,
    CancellationToken Token = default
  ) => this.SelectResponseAsync<TJson>(Id, Token);

  public virtual Task<ResponseJson<TJson>?> InsertResponseAsync(
    object Request,
    CancellationToken Token = default
  ) => this.InsertResponseAsync<TJson>(Request, Token);

  public virtual Task<ResponseJson<TJson>?> UpsertResponseAsync(
    string Id,
    object Request,
    CancellationToken Token = default
  ) => this.UpsertResponseAsync<TJson>(Id, Request, Token);

  public virtual Task<ResponseJson<TJson>?> UpdateResponseAsync(
    string Id,
    object Request,
    CancellationToken Token = default
  ) => this.UpdateResponseAsync<TJson>(Id, Request, Token);

  public virtual Task<
    ResponseJson<ImmutableArray<TJson>?>?
  > GetPageResponseAsync(long Page, CancellationToken Token = default) =>
    this.GetPageResponseAsync<TJson>(Page, Token);

  public ConcurrentPageWalker<string, TJson> GetQuery() => this.GetQuery<TJson>();
}
