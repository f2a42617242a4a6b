/*
 * Wraps the ZolaSuite note calls for one matter: listing note folders, adding, saving and deleting
 * notes, and reading notes page by page. Each method builds a query URI through AbsoluteUri and
 * sends it through ApiClient. ListAsync drives PageAsync in a loop, and the write methods copy the
 * request's matter id onto the returned note.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public class MatterNoteEndpoint : Endpoint
{
    public async Task<ImmutableArray<MatterNoteFolderJson>?> ListFoldersAsync(long MatterId, long? FolderId = null, CancellationToken Token = default)
    {
        // https://api.zolasuite.com/?m=GetFolders&matterId=123456789&folderId=987654321&apiKey=<api-key>

        var uri = FolderId is null
            ? AbsoluteUri($"?m=GetFolders&matterId={MatterId}")
            : AbsoluteUri($"?m=GetFolders&folderId={FolderId}&matterId={MatterId}");

        // The reply is then cut to folders whose ParentId equals FolderId, so without a FolderId
        // only root folders (ParentId null) remain; a null reply becomes an empty array, never
        // null.
        var container = await ApiClient.GetUriAsync<ImmutableArray<MatterNoteFolderJson>?>(uri, Token);

        // Ensure that the root-level.

        container = new ImmutableArray<MatterNoteFolderJson>?([..container.EmptyIfNull().Where(x => x.ParentId == FolderId)]);
        return container;
    }

    public async Task<MatterNoteJson?> CreateAsync(MatterNoteRequestJson Request)
    {
        // https://api.zolasuite.com/?m=AddNote&apiKey=<api-key>&matterId=123456789
        // {"Subject":"Web Mail","Description":"8/10/2004 8:13 AM\r\nPlease call me about the RFP i sent to you"}

        var formData = new
        {
            Request.Subject,
            Request.Description
        };

        // Only Subject and Description go in the posted body; the matter is named in the query
        // string.
        var uri = AbsoluteUri($"?m=AddNote&matterId={Request.MatterId}");
        var note = await ApiClient.GetJsonAsync<MatterNoteJson>(HttpMethod.Post, uri, formData);
        if (note is not null)
        {
            // The returned record gets the request's MatterId, so DeleteAsync(MatterNoteJson) has
            // a matter id whatever the response carries.
            note = note with
            {
                MatterId = Request.MatterId
            };
        }
        return note;
    }

    public async Task<MatterNoteJson?> UpdateAsync(MatterNoteRequestJson Request)
    {
        // https://api.zolasuite.com/?m=SaveNote&matterId=123456789&noteId=987654321&apiKey=<api-key>
        // { "Subject":"Updated Subject","Description":"Updated Description" }

        var formData = new
        {
            Request.Subject,
            Request.Description
        };

        // MatterNoteId in the query picks the note to overwrite.
        var uri = AbsoluteUri($"?m=SaveNote&matterId={Request.MatterId}&noteId={Request.MatterNoteId}");
        var note = await ApiClient.GetJsonAsync<MatterNoteJson>(HttpMethod.Post, uri, formData);
        if (note is not null)
        {
            note = note with
            {
                MatterId = Request.MatterId
            };
        }
        return note;
    }

    public Task<bool> DeleteAsync(MatterNoteJson? MatterNote)
    {
        // A null note passes two nulls, which the overload below answers with false without
        // sending a request.
        return DeleteAsync(MatterNote?.MatterId, MatterNote?.MatterNoteId);
    }

    public async Task<bool> DeleteAsync(long? MatterId, long? NoteId)
    {
        // https://api.zolasuite.com/?m=DeleteNote&matterId=123456789&noteId=987654321&apiKey=<api-key>

        var success = false;

        if (MatterId is not null && NoteId is not null)
        {
            var uri = AbsoluteUri($"?m=DeleteNote&matterId={MatterId}&noteId={NoteId}");
            var text = await ApiClient.GetJsonAsync<string?>(HttpMethod.Delete, uri);
            // Only the exact text "True" counts as success.
            success = text.AsText().Equals("True");
        }

        return success;
    }

    /// <summary>
    /// Yields every note of the matter or folder across pages, skipping repeated MatterNoteIds, and
    /// stops after the first page that yields nothing new, whether empty or all repeats: if page 0
    /// returns ids 1 and 2 and page 1 returns 2 again, page 1 yields nothing and the loop ends.
    /// </summary>
    public async IAsyncEnumerable<MatterNoteJson> ListAsync(long MatterId, long? FolderId, long? PageSize = null)
    {
        var invoked = true;
        var pageIndex = 0;

        var notes = new HashSet<long>();

        while (invoked)
        {
            invoked = false;

            var page = await PageAsync(MatterId, FolderId, pageIndex, PageSize);

            foreach (var x in page)
            {
                if (!notes.Add(x.MatterNoteId)) continue;

                invoked = true;
                yield return x;
            }

            if (invoked) pageIndex += 1;
        }
    }

    /// <summary>
    /// PageIndex is zero-based and sent as PageIndex + 1; PageSize defaults to 10,000; a null reply
    /// or NotesList gives an empty array.
    /// </summary>
    public async Task<ImmutableArray<MatterNoteJson>> PageAsync(long MatterId, long? FolderId, long PageIndex, long? PageSize = null, CancellationToken Token = default)
    {
        // https://api.zolasuite.com/?m=GetNotes&folderId=987654321&matterId=123456789&pageSize=10000&apiKey=<api-key>

        PageSize ??= 10_000;

        var uri = FolderId is null
            ? AbsoluteUri($"?m=GetNotes&matterId={MatterId}&pageIndex={PageIndex + 1}&pageSize={PageSize}")
            : AbsoluteUri($"?m=GetNotes&folderId={FolderId}&matterId={MatterId}&pageIndex={PageIndex + 1}&pageSize={PageSize}");

        var container = await ApiClient.GetUriAsync<MatterNoteContainerJson?>(uri, Token);
        var notes = (container?.NotesList).EmptyIfNull().Select(x =>
        {
            return x;
        });

        return [.. notes];
    }
}
