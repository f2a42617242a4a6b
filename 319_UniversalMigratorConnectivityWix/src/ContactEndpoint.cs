/*
 * Lists all contacts from the shard host by walking skip-based pages, without overriding the page
 * size, and flattening them into items.
 */
namespace UniversalMigrator.Connectivity.Wix;

public class ContactEndpoint : Endpoint<ContactJson>
{
    protected override IAsyncEnumerable<ContactJson> ListAsyncInternal(CancellationToken Token)
    {
        var endpoint = AbsoluteUri(RemoteNames.Contacts);
        return GetSkipPagesAsync(endpoint, Token).AsItems(Token);
    }
}
