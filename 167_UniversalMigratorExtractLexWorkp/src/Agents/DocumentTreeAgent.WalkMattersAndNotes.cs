/*
 * Walks a LexWorkplace document tree as a stream of child contexts: matters come from a cache, and
 * each note folder listing is fetched through the API client and split into frames, subfolders and
 * notes. Each child is a record "with" copy of the incoming context, so the caller's context is
 * left unchanged and paths grow one step per level.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Threading;
using global::System.Threading.Tasks;

using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Connectivity.LexWorkplace;
using global::UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using global::UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
    public async IAsyncEnumerable<DocumentTreeContext> ExtractMatterAsync(DocumentTreeContext Context, MatterCache Cache)
    {
        // Deleted matters come first, then the latest close date, with a missing close date
        // counted as latest of all; ties fall back to the latest open date, with a missing one
        // sorting last. For example, an open matter with no close date precedes one already
        // closed.
        foreach (MatterJson Content in Cache.Values
            .Where(x => MatterFilter.IsIdIncluded(GetMatterId(x.Id)))
            .ToList()
            .OrderByDescending(x => x.IsDeleted)
            .ThenByDescending(x => x.DateClosed ?? DateTimeOffset.MaxValue)
            .ThenByDescending(x => x.DateOpened ?? DateTimeOffset.MinValue)
            .ToList())
        {
            DocumentTreeContext NewContext = Context with { Content = Content, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(Content) };

            yield return NewContext;
        }
    }

    public async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentTreeAsync(DocumentTreeContext Context, ApiClient ApiClient, NoteFolderJson Input, CancellationToken Token = default)
    {
        NoteFolderDataJson? Content = default(NoteFolderDataJson?);
        Exception? Exception = default(Exception?);

        // A failed listing does not stop the walk; the error is kept for the context below, and
        // Content stays null.
        try
        {
            Content = await ApiClient.NoteFolder.ListAsync(Input, Token).DefaultAwait();
        }
        catch (Exception Error)
        {
            Error.Ignore();
            Exception = Error;
        }

        DocumentTreeContext ErrorContext = Context.WithError(Exception);

        // This context is yielded whether or not the listing call failed.
        yield return ErrorContext;

        // Runs even after a failure, passing the null listing on.
        await foreach (DocumentTreeContext NewContext in ExtractNoteFolderItemsAsync(Context, ApiClient, Content, Token).DefaultAwait())
        {
            yield return NewContext;
        }
    }

    public async IAsyncEnumerable<DocumentTreeContext> ExtractNoteFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, NoteFolderDataJson? Group, CancellationToken Token = default)
    {
        // A listing that fails validation is skipped with everything beneath it (as in the repeat of
        // this method that stood in DocumentTreeAgent.ExtractByFolderItems.cs).
        if (ValidationException.IgnoreRecord(Group))
            yield break;

        GetDirectories(Group?.DirectoryHierarchy, Group?.Directories, out List<NoteFolderJson> Directories, out List<Frame> Frames);

        // Frames only swap Content and keep the parent and both paths unchanged.
        foreach (Frame Frame in Frames)
        {
            DocumentTreeContext NewContext = Context with
            {
                Content = Frame,
            };

            yield return NewContext;
        }

        foreach (NoteFolderJson Directory in Directories)
        {
            // A subfolder extends both the object path and the folder path by its name, and
            // becomes the folder that documents below it are filed under.
            DocumentTreeContext NewContext = Context with
            {
                Content = Directory,
                Parent = Context.Content,
                ObjectPath = Context.ObjectPath.Add(Directory),
                FolderPath = Context.FolderPath.Add(Directory.Name.Coalesce()),
                DocumentContent_Folder = Directory,
            };

            yield return NewContext;
        }

        foreach (NoteEntryJson Note in (Group?.Notes).EmptyIfNull())
        {
            // Notes extend only the object path, so they keep the folder path of the listing that
            // holds them.
            DocumentTreeContext NewContext = Context with
            {
                Content = Note,
                Parent = Context.Content,
                ObjectPath = Context.ObjectPath.Add(Note),
            };

            yield return NewContext;
        }
    }
}
