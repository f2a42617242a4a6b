/*
 * Lists email campaigns from the shard host, walking skip-based pages of the small page size and
 * flattening them into single items.
 */
namespace UniversalMigrator.Connectivity.Wix;

public class CampaignEndpoint : Endpoint<CampaignJson>
{
    protected override IAsyncEnumerable<CampaignJson> ListAsyncInternal(CancellationToken Token)
    {
        var endpoint = AbsoluteUri(RemoteNames.Campaigns);
        return GetSkipPagesAsync(endpoint, Token).AsItems(Token);
    }

    protected override long GetPageSize() => PageSize_Small;
}
