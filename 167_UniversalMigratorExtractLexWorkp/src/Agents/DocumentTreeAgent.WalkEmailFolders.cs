/*
 * Lists one email folder through the API client and turns its contents into child contexts for the
 * document-tree walk. ExtractDocumentTreeGroupAsync fetches the listing, yields the current
 * context carrying any fetch error, then passes the listing to ExtractEmailFolderItemsAsync, which
 * yields files, then subdirectories, then emails, each as a copy of the incoming context.
 */
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, UniversalMigrator.Agents.Include_Any>
{
    internal async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentTreeGroupAsync(DocumentTreeContext Context, ApiClient ApiClient, EmailFolderJson Input, CancellationToken Token)
    {
        EmailFolderDataJson? Data = null;
        Exception? Error_GetDocument = null;
        try { Data = await ApiClient.EmailFolder.ListAsync(Input, Token).DefaultAwait(); }
        catch (Exception Exception) { Exception.Ignore(); Error_GetDocument = Exception; }
        // Yielded once per folder whether or not the fetch failed.
        yield return Context.WithError(Error_GetDocument);

        await foreach (var Item in ExtractEmailFolderItemsAsync(Context, ApiClient, Data, Token).DefaultAwait())
            yield return Item;
    }

    internal async IAsyncEnumerable<DocumentTreeContext> ExtractEmailFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, EmailFolderDataJson? Group, CancellationToken Token)
    {
        // A listing that fails validation is skipped with everything beneath it (as in the repeat of
        // this method that stood in DocumentTreeAgent.ExtractByFolderItems.cs).
        if (ValidationException.IgnoreRecord(Group))
            yield break;

        GetDirectories(Group?.DirectoryHierarchy, Group?.Directories, out var Subdirectories, out var Files);

        // Files replace only Content, keeping the incoming paths and parent.
        foreach (var File in Files)
            yield return Context with { Content = File };

        // Subdirectories extend both ObjectPath and FolderPath, so deeper levels see them as their
        // folder.
        foreach (var Subdirectory in Subdirectories)
            yield return Context with
            {
                Content = Subdirectory,
                Parent = Context.Content,
                ObjectPath = Context.ObjectPath.Add(Subdirectory),
                FolderPath = Context.FolderPath.Add(Subdirectory.Name.Coalesce()),
                DocumentContent_Folder = Subdirectory
            };

        // Emails extend only ObjectPath, leaving FolderPath at the enclosing folder.
        foreach (var Email in (Group?.Emails).EmptyIfNull())
            yield return Context with
            {
                Content = Email,
                Parent = Context.Content,
                ObjectPath = Context.ObjectPath.Add(Email)
            };
    }
}
