/*
 * Pages through the notes of one matter, given by MatterId, using the notes grid on API host 2.
 * The walker keeps only the notes whose Matter_Id equals MatterId. It takes More from the
 * unfiltered page, so a page whose notes all belong to other matters still counts as having more.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CloudLex;

public class MatterNoteEndpoint : Endpoint<MatterNoteJson>
{
    public required long? MatterId { get; init; }

    public ConcurrentPageWalker<MatterNoteJson> GetQueryAsync()
    {
        var queryWalker = new ConcurrentPageWalker<long, MatterNoteJson>
        {
            GetPageAsync = async x =>
            {
                var values = await GetPageAsync(x.Page, x.PageSize, x.Token);
                return new()
                {
                    Values = [.. values.EmptyIfNull().Where(x => x.Matter_Id == MatterId)],
                    More = values?.Any(),
                };
            },
        };
        return queryWalker;
    }

    public async Task<ImmutableArray<MatterNoteJson>?> GetPageAsync(long Page, long PageSize, CancellationToken Token = default)
    {
        ImmutableArray<MatterNoteJson>? reply = null;
        // A null, zero or negative MatterId sends no request and returns null, which the walker
        // turns into an empty page with More null.
        if (MatterId is long MatterId0 and > 0)
        {
            var oneBasedPage = Page + 1;
            var url = ApiClient.Shard.ApiHost2.AbsoluteUri($"matternotesgrid/{MatterId}?sort=510&limit={PageSize}&page={oneBasedPage}");
            var response = await GetJsonAsync<NoteListResponseJson<MatterNoteJson>>(
                ApiClient.DefaultSender,
                url,
                Token
            );
            reply = response?.Data;
        }
        return reply;
    }
}
