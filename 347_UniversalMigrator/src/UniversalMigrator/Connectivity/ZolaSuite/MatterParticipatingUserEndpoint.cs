/*
 * Fetches the users taking part in a matter by matter id and stamps each with the requested
 * MatterId; unlike the contact list, no entries are filtered out, and a null reply yields an empty
 * array.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public class MatterParticipatingUserEndpoint : Endpoint
{
    public async Task<ImmutableArray<MatterParticipatingUserJson>?> ListAsync(long MatterId, CancellationToken Token = default)
    {
        // https://api.zolasuite.com/?m=GetMatterParticipatingUsers&id=123456789&apiKey=<api-key>

        var uri = AbsoluteUri($"?m=GetMatterParticipatingUsers&id={MatterId}");
        var users = (await ApiClient.GetUriAsync<ImmutableArray<MatterParticipatingUserJson>?>(uri, Token))
            .EmptyIfNull()
            .Select(x => x with { MatterId = MatterId });

        return [..users];
    }
}
