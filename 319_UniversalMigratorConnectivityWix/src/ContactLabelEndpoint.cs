/*
 * Lists contact labels from the shard host, reading skip-based pages and flattening them into a
 * stream of single label records.
 */
namespace UniversalMigrator.Connectivity.Wix;

public class ContactLabelEndpoint : Endpoint<ContactLabelJson>
{
    protected override IAsyncEnumerable<ContactLabelJson> ListAsyncInternal(CancellationToken Token)
    {
        var endpoint = AbsoluteUri(RemoteNames.Labels);
        return GetSkipPagesAsync(endpoint, Token).AsItems(Token);
    }
}
