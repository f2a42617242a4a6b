/*
 * Lists the notes of one client, whose id is fixed when ApiClient.ClientNotes creates the
 * endpoint; it sends no ordering by default and reads a bare JSON array rather than the wrapped
 * response the base expects.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UriBuilder = System.UriBuilder;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class ClientNoteEndpoint
    : Endpoint<long, ClientNoteJson>
{
    public required long ClientId { get; init; }

    protected override Uri ListFragment()
    {
        var Prefix = "bill4time";
        // Prefix has no trailing slash, so the postfix supplies it; client 42 yields the path
        // segment /client/42/notes.
        var Postfix = $"/client/{ClientId}/notes";
        var Result = PrefixUri(Prefix, Postfix);
        
        return Result;
    }

    protected override FilterRequest GetDefaultFilterRequest<TKey, TJson>()
    {
        var Result = FilterRequests.None();

        return Result;
    }

    protected override async Task<ResponseJson<ImmutableArray<TJson>?>?> GetPageAsync<TJson>(Uri Fragment, FilterRequest Input, CancellationToken Token)
    {
        UriBuilder UriBuilder = new(Fragment);
        UriBuilder = UriBuilder.WithFilter(Input);

        var Data = await GetJsonAsync<ImmutableArray<TJson>?>(UriBuilder.Uri, Token).DefaultAwait();
        var Result = new ResponseJson<ImmutableArray<TJson>?>()
        {
            Data = Customize(Data),
        };

        return Result;
    }
}
