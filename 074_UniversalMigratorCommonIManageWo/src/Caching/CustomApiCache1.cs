/*
 * Lists a library's custom values for the CustomIndex slot by running many alias searches in
 * parallel rather than one unfiltered listing. Each page of alphanumeric terms from the walker
 * becomes an alias filter, and each filter is sent as its own list request. A request rejected as
 * an invalid parameter returns no values but reports More as true to the walker. The walker's
 * combined items become the cache's values.
 */
using System.Net.Http;

namespace UniversalMigrator.Common.IManageWork.Caching;

/// <summary>
/// Caches only values with aliases (not IDs).
/// </summary>
/// <remarks>
/// This API call is extremely slow when We Need To Go Deeper.
///
/// Non-zero-length aliases are required for searching.
/// </remarks>
public abstract class CustomApiCache1 : ApiCache<string, CustomJson>
{
    /// <summary>
    /// Chooses which custom slot the list request reads, so each subclass caches one slot.
    /// </summary>
    public abstract int CustomIndex { get; }

    protected override IAsyncEnumerable<CustomJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
    {
        var Query = new ConcurrentSearchWalker<string, CustomJson, string>
        {
            Threads = AgentConcurrency.WebRequests,
            PageSize = ApiDefaults.MaxResults,

            Terms = ConcurrentSearchEnumerables.AlphaNumeric,

            GetPageAsync = async Request =>
            {
                // The page's terms are joined by the And separator and end with the wildcard, so
                // aliases beyond those terms still match.
                var Alias = $"{Request.Page.Join(Search.And)}{Search.WildCard}";

                // More stays null when the request succeeds, and Values stays empty unless the
                // request returns a page.
                var More = default(bool?);
                var Values = ImmutableArray<CustomJson>.Empty;

                try
                {
                    var PageQuery = ApiClient.Custom.List(User.Customer_Id, Library.Id, CustomIndex) with
                    {
                        PageSize = ApiDefaults.MaxResults,
                        Alias = Alias
                    };

                    var Page = await PageQuery.ToListAsync();

                    Values = Page.ToImmutableArray();
                }
                catch (InvalidParameterApiException Ignore)
                {
                    Ignore.Ignore();

                    // A rejected alias adds no values; the search goes on with More set to true
                    // instead of failing.
                    More = true;
                }
                catch (Exception Exception)
                {
                    Exception.Ignore();

                    // Any other failure still ends the search after the Ignore call.
                    throw;
                }

                return new GetSearchResponse<CustomJson>
                {
                    Values = Values,
                    More = More
                };
            }
        };

        return Query.AsItems();
    }
}
