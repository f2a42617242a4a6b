/*
 * Sends notes whose parent is a document folder to the API as document comments. The filter
 * narrows the frames to those notes. For each one, InjectItemAsync picks an API client, resolves
 * the parent folder's remote id through Folders and builds the message. It then creates a new
 * comment when the note has no result id yet, or updates the existing comment using that parsed
 * id. Folders is a required init property, so it is set whenever the agent is built.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

/// <summary>
/// A Document Folder Note is mapped as:
/// | File Note in UM | Document Folder Comment |
/// | --------------- | ----------------------- |
/// | Name            |                         |
/// | Description     | Message                 |
/// | Author          | UserJson 
/// | Date            | CreatedAt               |
/// | Type            |                         |
/// </summary>
internal class DocumentFolderNoteAgent : Agent<NotePacket, DocumentCommentJson, Include_DocumentFolderNote>
{
    /// <summary>
    /// Maps a folder packet frame to its remote long id and supplies the Item_Id of each comment.
    /// </summary>
    public required Map_Id_To_Result<DocumentFolderPacket, long> Folders { protected get; init; }

	protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
    {
        // Keeps only frames whose final parent is a document folder packet, on top of whatever the
        // base filter applies.
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFolderPacket);
    }

    protected override async Task<DocumentCommentJson> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Output starts null, so the ??= below always assigns on whichever branch runs.
        DocumentCommentJson? Output = null;
        CachedApiClient? apiClient = ApiClients.BestOrAny(Input);
        // Without a client nothing can be sent, so the item fails here before any lookup.
        if (apiClient == null) throw new NoValidApiClientException();

        long Item_Id = StorageAccess.GetOrThrow(Input, Folders, x => x.Final.Parent.Id);

        // Includes the date in the message only when the note has one.
        string? message = Input.Final.Date != null ?
            Input.Final.DateSubjectAndDescription_Computed() : Input.Final.SubjectAndDescription_Computed();

        DocumentCommentRequest data = new()
        {
            Item_Id = Item_Id,
            Message = message
        };

        // Add the folder note - by create
        if (Input.Result.Id.IsBlank())
        {
            // A blank result id means this note has not been created remotely yet.
            Output ??= await apiClient.WithoutCaching.DocumentComments.AddItem.ByData(data)
                        .AsDataOrExceptionAsync();
        }

        // Put the folder note - by update
        else if (Input.Result.Id.Parse().AsLong().TryGetValue() is long itemId)
        {
            // The stored result id parses as a long here, for example "42" becomes 42, and that
            // comment is updated in place.
            Output ??= await apiClient.WithoutCaching.DocumentComments.UpdateItem.WithId(itemId).ByData(data)
                        .AsDataOrExceptionAsync();
        }

        // Invalid. The result id was not an integer.
        else throw new UnparsableResultIdException();

        return Output;
    }
}
