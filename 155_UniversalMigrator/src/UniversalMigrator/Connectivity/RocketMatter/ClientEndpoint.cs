/*
 * Lists clients through the shared endpoint base, supplying the "clients", "customer" and "page"
 * path fragments.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public class ClientEndpoint : Endpoint<long, ClientJson, ClientItemResponseJson, ClientListResponseJson>
{
    protected override string EndpointFragment()
    {
        return "clients";
    }

    protected override string ItemFragment()
    {
        return "customer";
    }

    protected override string PageFragment()
    {
        return "page";
    }

    public override async IAsyncEnumerable<ClientJson> ListAsync(bool? ThrowOnException = null, CancellationToken Token = default)
    {
        // Makes one page request with a single empty argument; a null response or null Data yields
        // no clients instead of failing.
        ClientListResponseJson? Json = await PageResponseAsync(new[] { "" }, ThrowOnException, Token).DefaultAwait();
        foreach (ClientJson Item in (Json?.Data).EmptyIfNull())
        {
            yield return Item;
        }
    }
}
