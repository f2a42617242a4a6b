using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
    /// <summary>
    /// Expands one document folder into the scope. It yields nothing when matter documents are
    /// excluded, or when the fetch returns null. A failed folder fetch yields its error item; a
    /// cancelled one is rethrown.
    /// </summary>
    public async IAsyncEnumerable<DocumentTreeContext> GetScopeAsync(ApiClient ApiClient, DocumentFolderJson Input, [EnumeratorCancellation] CancellationToken Token, DocumentTreeContext Context)
    {
        if (this.Include_MatterDocument == false)
        {
            yield break;
        }

        // Skip folder without document.

        DocumentFolderDataJson? Documents;
        Exception? Error = null;

        // An exception from the folder fetch other than cancellation is yielded as this folder's
        // error item, as the other fetches of the walk do, so one unreadable folder does not stop
        // the walk over the others.
        try
        {
            var Result = await ApiClient.DocumentFolder.GetAsync(Input.Id, Token).DefaultAwait();

            Documents = Result;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            ex.Ignore();
            Error = ex;
            Documents = null;
        }

        if (Error is not null)
        {
            yield return Context.WithError(Error);
            yield break;
        }

        if (Documents is not null)
        {
            // Only the fetched folder data goes into the child context, and the base walk runs
            // over that child.
            var Child = new DocumentTreeContext(Documents);

            await foreach (var Result in base.GetScopeAsync(Child, Token))
            {
                yield return Result;
            }
        }
    }

    /// <summary>
    /// Wraps an exception as a one-item sequence, so errors can travel through the same stream as
    /// created records.
    /// </summary>
    public static async IAsyncEnumerable<object> ErrorAsync(Exception Input)
    {
        yield return Input;
    }

    /// <summary>
    /// Builds a note record only when matter notes are included, since the flag defaults to false.
    /// A note fetch that returns null yields nothing.
    /// </summary>
    public async IAsyncEnumerable<object> RunCreateAsync(NoteEntryJson Group, AgentContext AgentContext)
    {
        var NoteId = GetNoteId(Group.Id);

        if (FlagOptions.IsEnabled(this.Include_MatterNote, false))
        {
            var Note = await AgentContext.ApiClient.NoteFile.GetAsync(Group.Id, default).DefaultAwait();

            if (Note is not null)
            {
                var CreatedAt = Note.CreatedOn;
                // Author and editor are matched by display name through the user cache.
                var CreatedBy = GetUserId_FromName(Note.CreatedBy, this.GroupUserCache_ByName);
                var UpdatedAt = Note.ModifiedOn;
                var UpdatedBy = GetUserId_FromName(Note.ModifiedBy, this.GroupUserCache_ByName);
                var Content = this.SerializeToString(Note);
                var ViewUrl = this.GetViewUrl(Note);

                var External = new Frame<NotePacket>
                {
                    Original =
                    {
                        Status = GetStatus(Note.IsDeleted),
                        Id = NoteId,
                        Subject = Group.Name ?? AgentCulture.Unspecified_DocumentName,
                        Description = TextMember.FromHtmlOrText(Note.Content),
                        Parent = PolymorphicIds.From(GetMatterId(Note.MatterId), MigrationDbContextTables.MatterPacket),
                        Created =
                        {
                            At = CreatedAt,
                            By = PolymorphicIds.FromUser(CreatedBy),
                        },
                        Updated =
                        {
                            At = UpdatedAt,
                            By = PolymorphicIds.FromUser(UpdatedBy),
                        },
                    },
                    Source =
                    {
                        Content = Content,
                        View_Url = ViewUrl,
                    },
                };

                yield return External.Create();
            }
        }
    }
}
