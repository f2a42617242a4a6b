/*
 * Points the keyed endpoint at users. GetCurrentUserAsync takes the first user returned by an
 * unfiltered listing, then fetches that user in full by id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.TimeSolv;

public class UserEndpoint : Endpoint<long, UserJson>
{
    protected override String ItemResponseNode() =>
        "User";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";

    public async Task<UserJson?> GetCurrentUserAsync()
    {
            UserJson? ret = null;

            if (ret is null)
            {
                // Only the first listed item is taken; an empty listing leaves the id null.
                var UserId = (await
                    ListAsync()
                    .FirstOrDefaultAsync()
                    .DefaultAwait())?.Id;
                
                // With no users the result stays null and no second request is made.
                if (UserId.HasValue)
                {
                    ret = await GetAsync(UserId.Value).DefaultAwait();
                }
            }

            return ret;
    }
}
