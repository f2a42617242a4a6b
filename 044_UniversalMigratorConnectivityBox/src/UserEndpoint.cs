using System.Collections.Immutable;
using System.Net.Http;
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Connectivity.Box;

public static class UserEndpoint
{
    /// <summary>
    /// The user the client signed in as.
    /// </summary>
    public static Task<UserFull> GetCurrentUserAsync(this IUsersManager This, CancellationToken Token = default)
        => This.GetCurrentUserAsync(cancellationToken: Token);

    /// <summary>
    /// Pages through the enterprise's users by offset; a missing response gives an empty page.
    /// </summary>
    public static ConcurrentPageWalker<UserFull> GetQuery(
        this IUsersManager This)
        => new()
        {
            GetId = x => x.Id,
            GetPageAsync = async x =>
            {
                var resp = await This.GetUsersAsync(
                    new GetUsersQueryParams
                    {
                        Offset = x.Page * x.PageSize,
                        Limit = x.PageSize
                    },
                    cancellationToken: x.Token
                );

                return new GetPageResponse<UserFull>
                {
                    Values = resp?.Entries.EmptyIfNull().ToImmutableArray()
                };
            }
        };
}
