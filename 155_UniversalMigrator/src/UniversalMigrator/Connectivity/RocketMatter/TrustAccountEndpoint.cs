using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Json.RocketMatter.TrustAccounts;
using UniversalMigrator.Connectivity.Json.RocketMatter.TrustAccounts.SearchRequests;

namespace UniversalMigrator.Connectivity.RocketMatter;

/* SPECIMEN
 * [POST] https://app.rocketmatter.com/tenant/Editor3/api/services/app/trustaccount/GetAllTrustAccountsForUser
 * { "ignorePinnedTrustAccounts": false, "skipCount": 0, "maxResultCount": 100, "searchText": null, "loggedInUserId": 2, "sortDescending": false, "sortColumn": "name", "isDeleted": null, "isActive": null, "accountTypes": null }
 */
public class TrustAccountEndpoint : PageEndpoint<long, TrustAccountJson>
{
    /// <summary>
    /// Shared POST for trust account requests; Content is passed through unchanged, so callers
    /// choose the whole body shape.
    /// </summary>
    public async Task<TrustAccountResponseJson> GetResponseAsync(object Content, bool? ThrowOnException, CancellationToken Token)
    {
        var uri = "GetAllTrustAccountsForUser";
        var result = await ApiClient.SendResponseAsync<TrustAccountResponseJson>(HttpMethod.Post, uri, Content, ThrowOnException, Token).DefaultAwait();
        return result;
    }
    public async Task<TrustAccountResponseJson> GetAsync(long Id, bool? ThrowOnException, CancellationToken Token)
    {
        // Single-account lookup sends status 2 and type 1, the reverse of the values used for
        // paging.
        var content = new { Input = new { TrustAccountStatus = 2, TrustAccountType = 1, Id, SortColumn = Tokens.Name } };
        var result = await GetResponseAsync(content, ThrowOnException, Token).DefaultAwait();
        return result;
    }
    public override async Task<ImmutableArray<TrustAccountJson>?> GetPageAsync(long Page, bool? ThrowOnException, CancellationToken Token)
    {
        // Same paging as other page endpoints: Page 2 with PageSize 100 requests 100 after
        // skipping 200. Deleted accounts are excluded and the account type filter reuses the name
        // token.
        var content = new { Input = new { TrustAccountStatus = 1, TrustAccountType = 2, SortColumn = Tokens.Name, MaximumResultCount = SearchRequests.PageSize, SkipCount = SearchRequests.PageSize * Page, IsDeleted = false, AccountTypes = new[] { Tokens.Name } } };
        var response = await GetResponseAsync(content, ThrowOnException, Token).DefaultAwait();
        // Null when no response arrived, so callers must tell this apart from an empty page.
        return response?.TrustAccounts;
    }
}
