/*
 * Shared HTTP plumbing for every API resource endpoint. Relative paths are joined to the client's
 * shard address, requests are built with the client's builder and sent with its client, and
 * replies are read as JSON. Collections are walked page by page: each request can carry a
 * modifiedAfter date, and the reply headers say whether more is available and which date to ask
 * for next. Insert helpers post data, take back an id and then load the stored record, and bulk
 * helpers post arrays and read per-entry validation results.
 */
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Galnonix;

public partial class Endpoint
        : DisplayClass
{
    /// <summary>
    /// Supplies the shard address, request builder and client used by every helper, and must be set
    /// when the endpoint is created.
    /// </summary>
    public required ApiClient     ApiClient { get; init; }

    #region Generic helpers

    protected Task<BulkResultJson>  BulkAddAsync<TJson>(string RelativeUri, IEnumerable<TJson> Values, CancellationToken Token = default)
        =>  PostJsonAsync<BulkResultJson>(RelativeUri, Values.ToImmutableArray(), Token);

    /// <summary>
    /// Posts one value as a single-element bulk request and returns the entry id of the first
    /// validation result. A blank id throws ApiException with that result's text, and a null
    /// response or no validations throws InvalidOperationException.
    /// </summary>
    protected async Task<string>  BulkAddAsync<TJson>(string RelativeUri, TJson Values, CancellationToken Token = default)
    {
        string? ret = null;
        var firstValidation = (await BulkAddAsync<TJson>(RelativeUri, new[] { Values }, Token))
                            ?.Validations
                            ?.FirstOrDefault();

        if (firstValidation is not null)
        {
            if (firstValidation.EntryId is { } val && val.IsNotBlank())
            {
                ret = val;
            }
            else
            {
                throw  new ApiException(firstValidation.ValidationResultString);
            }
        }
        else
        {
            throw  new InvalidOperationException();
        }

        return  ret;
    }

    /// <summary>
    /// Joins by plain concatenation with no separator added, so the relative paths used here start
    /// with a slash.
    /// </summary>
    protected string  AbsoluteUri(string RelativeUri)
            =>  ApiClient.Shard.Uri + RelativeUri;

    protected IAsyncEnumerable<TJson>   ListAsync<TJson>(string RelativeUri, [EnumeratorCancellation] CancellationToken Token = default)
            =>  GetCursorWalker<TJson>(RelativeUri).AsItems(Token);

    /// <summary>
    /// Fetches one page of a collection; Modified, when not blank, is sent as the modifiedAfter
    /// filter.
    /// </summary>
    protected async Task<GetPageResponseJson<TJson>>  GetPageAsync<TJson>(string RelativeUri, string? Modified, CancellationToken Token = default)
    {
      const string    AccessConseededKey   = "X-Access-Conceded";
      const string    NextModifiedDateKey  = "X-Next-ModifiedDate";
      const string    DefaultModified      = "&";

      var     uriString  = RelativeUri;

      if (Modified.IsNotBlank())
      {
        // Modified is escaped for the query, but a RelativeUri that already has a query would
        // end up with a second question mark.
        uriString  = $"{RelativeUri}?modifiedAfter={Uri.EscapeDataString(Modified!)}";
      }

      var     uri      = AbsoluteUri(uriString);
      var     response = await ApiClient.Client.SendAsync(ApiClient.Builder
                                                                  .HttpGet()
                                                                  .Uri(uri),
                                                          Token);

      // More ends up true only when the access header is present, its first value reads as true,
      // and the next-modified header also carries a value. A missing header leaves it false.
      var     more        = false;

      if (response.Headers.TryGetValues(AccessConseededKey, out var more0))
      {
        if (more0.FirstOrDefault() is { } more1)
        {
          more  = more1
                        .Parse()
                        .AsBool()
                        .GetValue(false);
        }
        else
        {
          more = false;
        }
      }
      else
      {
              more  = false;
      }

      // When the next-modified header is absent or empty, modified keeps the DefaultModified
      // constant and More is forced off, so paging stops.
      var     modified  = DefaultModified;

      if (response.Headers.TryGetValues(NextModifiedDateKey, out var modified0))
      {
        if (modified0.FirstOrDefault() is { } modified1)
        {
          modified  = modified1;
        }
        else
        {
          more  = false;
        }
      }
      else
      {
              more  = false;
      }

      // A null body yields an empty Values array rather than null.
      var     values      = await response.GetJsonAsync<ImmutableArray<TJson>?>(Token);

      return  new()
              {
                Modified    = modified,
                More        = more,
                Values      = values ?? [],
              };
    }

    /// <summary>
    /// Builds a walker whose page token is a modified date: each page's Modified value becomes the
    /// next request's modifiedAfter. A null Next ends the walk when More is false or the date is
    /// blank.
    /// </summary>
    protected LinearCursorWalker<TJson>   GetCursorWalker<TJson>(string RelativeUri)
        =>  new()
            {
              GetPageAsync  = async x =>
                              {
                                var   page   = await GetPageAsync<TJson>(RelativeUri, x.Page, x.Token);
                                var   next   = default(string?);

                                if (page.More && page.Modified is { } modified && modified.IsNotBlank())
                                {
                                  next  = modified;
                                }
                                return  new()
                                        {
                                           Values  = page.Values,
                                           Next    = next,
                                        };
                              },
            };

    /// <summary>
    /// Returns default when the list is empty or the body was null.
    /// </summary>
    protected async Task<TJson?>   GetFirstAsync<TJson>(string RelativeUri, CancellationToken Token)
        =>  (await GetListAsync<TJson>(RelativeUri, Token))
                .FirstOrDefault();

    protected async Task<ImmutableArray<TJson>> GetListAsync<TJson>(string RelativeUri, CancellationToken Token)
        =>  (await GetJsonAsync<ImmutableArray<TJson>?>(RelativeUri, Token)) ?? [];

    protected Task<TJson>   PostJsonAsync<TJson>(string RelativeUri, object JsonContent, CancellationToken Token)
    {
      var     uri      = AbsoluteUri(RelativeUri);
      var     message  = ApiClient.Builder
                                      .HttpPost()
                                      .Uri(uri)
                                      .JsonContent(JsonContent);

          return  GetJsonAsync<TJson>(message, Token);
    }

    protected Task<TJson>   GetJsonAsync<TJson>(string RelativeUri, CancellationToken Token)
    {
      var     uri      = AbsoluteUri(RelativeUri);
      var     message  = ApiClient.Builder
                                      .HttpGet()
                                      .Uri(uri);

          return  GetJsonAsync<TJson>(message, Token);
    }

    /// <summary>
    /// Sends the built request and reads the response body as TJson through the response's
    /// GetJsonAsync extension.
    /// </summary>
    protected async Task<TJson>     GetJsonAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken Token)
        =>  await (await ApiClient.Client.SendAsync(Message, Token))
                        .GetJsonAsync<TJson>(Token);

    /// <summary>
    /// Inserts, then walks the listed collection until an item's Id equals the returned id. Yields
    /// default if the id is blank or no item matches.
    /// </summary>
    protected async Task<TJson>    InsertThenGetAsync<TInput, TJson>(TInput Input, Func<TInput, CancellationToken, Task<string>> InsertAsync, Func<CancellationToken, IAsyncEnumerable<TJson>> ListAsync, CancellationToken Token)
        where TJson : IHasId<string>
    {
      var     ret   = default(TJson);

      var     Id    = await InsertAsync(Input, Token);

      if (Id.IsNotBlank())
      {
        ret = await ListAsync(Token).Where(x => x.Id == Id).FirstOrDefaultAsync(Token);
      }

      return  ret;
    }

    /// <summary>
    /// Inserts, then loads the record directly by the returned id; a blank id skips the fetch and
    /// yields default.
    /// </summary>
    protected async Task<TJson>    InsertThenGetAsync<TInput, TJson>(TInput Input, Func<TInput, CancellationToken, Task<string>> InsertAsync, Func<string, CancellationToken, Task<TJson>> GetAsync, CancellationToken Token)
    {
      var     ret = default(TJson);

      var     Id  = await InsertAsync(Input, Token);

      if (Id.IsNotBlank())
      {
        ret = await GetAsync(Id, Token);
      }

      return  ret;
    }

    #endregion

}
