/*
 * Gives user endpoints one public GetAsync. Subclasses perform the request in GetInternalAsync,
 * and the result, possibly null, is passed with its Uri to WithIdFromUri before it is returned.
 */
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Vimeo;

public abstract class UserEndpointBase : Endpoint
{
    protected abstract Task<UserJson?> GetInternalAsync(CancellationToken Token);

    public async Task<UserJson?> GetAsync(CancellationToken Token = default)
    {
        UserJson? ret = await GetInternalAsync(Token).DefaultAwait();
        return Fix(ret);
    }

    protected UserJson? Fix(UserJson? Input)
        => WithIdFromUri(Input, Input?.Uri);
}
