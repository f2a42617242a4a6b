/*
 * Lists users and returns the first one the default list query yields, or null when it yields
 * none.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class UserEndpoint
    : Endpoint<long, UserJson>
{
    protected override Uri ListFragment() => ApiUri("lists/users");

    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        var Result =  await GetQuery().FirstOrDefaultAsync(Token).DefaultAwait();

        return Result;
    }
}
