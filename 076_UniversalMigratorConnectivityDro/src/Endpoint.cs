/*
 * Base for all endpoints. It carries the ApiClient and builds absolute URIs from the scheme, the
 * shard's content or API host, a path fragment and optional query parameters.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public class Endpoint : DisplayClass
{
    protected const string ApiArgHeader = "Dropbox-API-Arg";

    public required ApiClient ApiClient { get; init; }

    protected string WithQuery(string Uri, IEnumerable<(string Name, string Value)>? Query = null)
    {
        var builder = new UriBuilder(Uri);
        // Pairs with a blank name or value are dropped. A repeated name makes ToDictionary throw.
        var query = Query
            .EmptyIfNull()
            .Where(x => x.Name.IsNotBlank() && x.Value.IsNotBlank())
            .ToDictionary(x => x.Name, x => x.Value);
        return builder.WithParameter(query).Uri.ToString();
    }

    protected string ContentUri(string Fragment, IEnumerable<(string Name, string Value)>? Query = null) => WithQuery($"{Schema}{ApiClient.Shard.ContentHost}{Fragment}", Query);

    protected string ShardUri(string Fragment, IEnumerable<(string Name, string Value)>? Query = null) => WithQuery($"{Schema}{ApiClient.Shard.ApiHost}{Fragment}", Query);
}
