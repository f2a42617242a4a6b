/*
 * Fetches the contacts taking part in a matter by matter id, drops entries whose Id is 0, and
 * stamps each remaining record with the requested MatterId; a null reply yields an empty array.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public class MatterParticipatingContactEndpoint : Endpoint
{
    public async Task<ImmutableArray<MatterParticipatingContactJson>?> ListAsync(long MatterId, CancellationToken Token = default)
    {
        // https://api.zolasuite.com/?m=GetMatterParticipatingContacts&id=123456789&apiKey=<api-key>

        var uri = AbsoluteUri($"?m=GetMatterParticipatingContacts&id={MatterId}");

        return [..(await ApiClient.GetUriAsync<ImmutableArray<MatterParticipatingContactJson>?>(uri, Token))
            .EmptyIfNull()
            .Where(x => x.Id is not 0)
            .Select(x => x with { MatterId = MatterId })];
    }
}
