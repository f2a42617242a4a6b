/*
 * Gathers users from the by-role lookup by flattening each group's Value list into one sequence of
 * users.
 */
namespace UniversalMigrator.Common.CloudLex.Caching;

using System.Collections.Immutable;
using UniversalMigrator.Connectivity.CloudLex;

public class UserApiQuery : ApiQuery<UserResponseJsonUser>
{
    protected override async IAsyncEnumerable<UserResponseJsonUser> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
    {
        var Value = await ApiClient.User.GetByRoleAsync(Token).DefaultAwait();

        // A user in several groups would appear several times, so DistinctBy keeps only its first
        // occurrence by Id.
        foreach (var Item in Value.EmptyIfNull().SelectMany(x => x.Value.EmptyIfNull()).DistinctBy(x => x.Id).ToImmutableArray())
        {
            yield return Item;
        }
    }
}
