/*
 * Turns cached Clio document comments into note frames for migration storage. GetItemsAsync
 * supplies the comments, from the note synchronizer's cached API client when it has one and
 * otherwise from the base agent. ConvertItemAsync maps each comment to one NotePacket frame under
 * its document version, and yields nothing when the note include is off or the frame is not
 * created.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class DocumentFileVersionNoteAgent :
    Agent<DocumentCommentJson, Include_Any>
{
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    public required DocumentCommentSynchronizer Notes { protected get; init; }

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(
        DocumentCommentJson Input,
        QueryExtractorInputContext InputContext,
        CachedApiClient ApiClient)
    {
        // Interpolation gives the numeric id in the string form the frame's Id takes, e.g. 42
        // becomes "42".
        String id = $"{Input.Id}";

        // Parent points at the document version packet; a missing version or creator interpolates
        // to an empty id string instead of throwing.
        if (Include_DocumentFileVersionNote.IsEnabled())
        {
            // NOTE: MODERN STORAGE OUTPUT
            var note_output = new Frame<NotePacket>()
            {
                Original =
                {
                    Id = id,
                    Description = TextMember
                        .FromText(Input.Message),
                    Parent = PolymorphicIds.From(
                        $"{Input.Document_Version?.Id}",
                        MigrationDbContextTables.DocumentFileVersionPacket),
                    Created =
                    {
                        By = PolymorphicIds.FromUser($"{Input.Creator?.Id}")
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }
                .WithMeta(Input)
                .CreateIfValid();

            // When CreateIfValid gives back null, this comment produces no output.
            if (note_output is not null)
                yield return note_output;
        }
    }

    protected override IAsyncEnumerable<DocumentCommentJson> GetItemsAsync(
        CancellationToken Token)
    {
        // The base items are the fallback, replaced only when the synchronizer exposes a client.
        IAsyncEnumerable<DocumentCommentJson> result = base.GetItemsAsync(Token);

        CachedApiClient? api_client = Notes.ApiClient;
        if (api_client is not null)
        {
            result = api_client
                .DocumentComments
                .Cache
                .WhereEnumerableAsync();
        }

        return result;
    }
}
