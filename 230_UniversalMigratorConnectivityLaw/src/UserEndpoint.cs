/*
 * Users come from the Team array of one load request, which is empty when the response is null.
 * The current user combines the me request with that list.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Lawcus;

public partial class UserEndpoint : ListAllEndpoint<UserJson>
{
    public override async Task<ImmutableArray<UserJson>> ListAsync(CancellationToken Token = default)
        => (await GetLoadAsync(Token).DefaultAwait())?.Team ?? ImmutableArray<UserJson>.Empty;

    public Task<UserLoadJson> GetLoadAsync(CancellationToken Token = default)
        => GetJsonAsync<UserLoadJson>(UserLoadPath, Token);

    public async Task<UserJson> GetCurrentUserAsync(CancellationToken Token = default)
    {
        var me = await GetJsonAsync<UserJson>(UserMePath, Token).DefaultAwait();
        // Fetches the team after me and returns the entry with me's Id, or me itself when none
        // matches.
        return (await ListAsync(Token).DefaultAwait()).Where(x => x.Id == me?.Id).FirstOrDefault() ?? me;
    }
}
