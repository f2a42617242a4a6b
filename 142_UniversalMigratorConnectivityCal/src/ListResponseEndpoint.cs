/*
 * Fetches one page from a list endpoint. The caller's filter and the subclass's default args are
 * merged into a name-value dictionary, and the subclass builds the URL from it. An authenticated
 * GET then returns the typed list response, adding the version header only when one is given.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Cal;

public abstract class ListResponseEndpoint<TId, TJson, TResponseJson> : Endpoint 
    where TJson : JsonBase<TId>
    where TResponseJson : ListResponseJson<TJson>
{
    protected abstract string GetUrl
    (
        Dictionary<string, string> Args
    );

    public virtual async Task<TResponseJson> GetPageAsync
    (
        IArgRequest Filter,
        CancellationToken Token
    )
    {
        // The filter goes first, so on a duplicate name it wins over a default arg, because
        // ToDictionary keeps the first pair for each name.
        var Args = new List<IArgRequest> { Filter };
        Args.AddRange(GetDefaultArgs());

        var ArgDictionary = ArgRequests.ToDictionary(Args);

        var AbsoluteUri = GetUrl(ArgDictionary);

        var builder = ApiClient
            .AuthenticatedBuilder
            .HttpGet()
            .Uri(AbsoluteUri);

        var ApiVersion = GetApiVersion();
        if (ApiVersion.IsNotBlank())
        {
            builder = builder.MessageHeaders((EndpointVersions.Header, ApiVersion));
        }

        return await ApiClient.AcceptJsonAsync<TResponseJson>(builder, Token).DefaultAwait();
    }

    protected virtual IEnumerable<IArgRequest> GetDefaultArgs()
    {
        yield break;
    }

    protected virtual string? GetApiVersion() => null;
}
