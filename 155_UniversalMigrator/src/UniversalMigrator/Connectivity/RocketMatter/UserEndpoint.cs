/*
 * Reads users through the shared endpoint base: the overrides supply the endpoint, item and page
 * path pieces, the current user comes from a named item request, and listing streams one page
 * filtered to active users.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Json.RocketMatter.Users;
using UniversalMigrator.Connectivity.Json.RocketMatter.Users.SearchRequests;

namespace UniversalMigrator.Connectivity.RocketMatter;

/* SPECIMEN
 * [POST] /tenant/Editor3/api/services/app/user/GetUserById?id=15
 * Request Header "Content-Length: 0"
 */
public class UserEndpoint : Endpoint<long, UserJson, UserItemResponseJson, UserListResponseJson>
{
    protected override string EndpointFragment() => Tokens.EndpointFragment;
    protected override string ItemFragment() => Tokens.ItemFragment;
    protected override string PageFragment() => SearchRequests.PageUri;
    public async Task<UserItemResponseJson> GetCurrentUserAsync() => await ItemResponseInternalAsync(@"GetCurrentUser", null).DefaultAwait();
    public override async IAsyncEnumerable<UserJson> ListAsync(bool? ThrowOnException = null, CancellationToken Token = default)
    {
        var request = new { IsActive = "1" };
        var result = await PageResponseAsync(request, ThrowOnException, Token).DefaultAwait();
        // Only one page request is made, so listing yields just the rows in that response; a null
        // response or null Data yields nothing.
        foreach (var x in (result?.Data).EmptyIfNull())
            yield return x;
    }
}
