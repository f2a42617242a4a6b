/*
 * Fetches information about the current team with an empty-argument post to the shard API host.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public class TeamEndpoint : Endpoint
{
    public async Task<CurrentTeamJson?> GetCurrentTeamAsync(CancellationToken Token = default)
    {
        var uri = ShardUri(Fragments.Team_Get_Info);
        return await ApiClient.PostAsync<CurrentTeamJson>(Sender: ApiClient.DefaultSender, Uri: uri, Argument: null, Token: Token).DefaultAwait();
    }
}
