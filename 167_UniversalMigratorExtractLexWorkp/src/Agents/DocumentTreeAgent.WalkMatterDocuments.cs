/*
 * Walks a matter's documents and emails from the LexWorkplace API as async streams of
 * DocumentTreeContext items. Each method fetches one response and catches any failure. It always
 * yields Context.WithError(e) first, then stops if the fetch threw. Otherwise it yields child
 * contexts built with record `with` copies, so the incoming context is never changed.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LexWorkplace.Attributes;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Storage;

#pragma warning disable 0168

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
    /// <summary>
    /// Yields the root folder data, then hands the walk to ExtractDocumentFolderItemsAsync with a
    /// context rooted at the web folder path.
    /// </summary>
    public async IAsyncEnumerable<DocumentTreeContext> ExtractMatterDocumentTreeAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, [EnumeratorCancellation] CancellationToken Token)
    {
        Exception? e = null;
        DocumentFolderDataJson? webFolderData = null;

        // The fetch sits in its own try/catch because C# forbids yield return inside a try block
        // that has a catch clause, so the error is stored and reported afterwards.
        try {
            webFolderData = await ApiClient.DocumentFolder.ListMatterRootAsync(Input.Id, Token); }
        catch (Exception ex) {
            ex.Ignore();
            e = ex; }

        yield return Context.WithError(e);

        if (e is not null)
        {
            yield break;
        }

        // Reached only when the fetch did not throw.
        yield return Context with { Content = webFolderData! };

        // Items directly under the root are parented to the matter packet record, keyed by
        // GetMatterId, not to a folder.
        DocumentTreeContext folderContext = Context with {
            FolderPath = Context.FolderPath.Add(Const.Paths.WebFolderPath),
            DocumentContent_Parent_Id = GetMatterId(Input.Id),
            DocumentContent_Parent_Type = MigrationDbContextTables.MatterPacket };

        await foreach (DocumentTreeContext ctx in ExtractDocumentFolderItemsAsync(folderContext, ApiClient, webFolderData!, Token))
        {
            yield return ctx;
        }
    }

    public async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentFileVersionsAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFileJson Input, [EnumeratorCancellation] CancellationToken Token)
    {
        Exception? e = null;
        DocumentFileResponseJson? versionsData = null;

        try {
            versionsData = await ApiClient.DocumentFile.GetAsync(Input.Id, Token); }
        catch (Exception ex) {
            ex.Ignore();
            e = ex; }

        yield return Context.WithError(e);

        if (e is not null)
        {
            yield break;
        }

        // DistinctBy keeps the first version for each VersionId, so ids 1, 1, 2 yield two
        // contexts. A null response or list yields none.
        foreach (DocumentVersionJson version in (versionsData?.DocumentVersions ?? []).DistinctBy(x => x.VersionId).ToList())
        {
            DocumentTreeContext ctx = Context with {
                Content = version,
                Parent = Context.Content,
                ObjectPath = Context.ObjectPath.Add(version),
                DocumentContent_Version = version };

            yield return ctx;
        }
    }

    public async IAsyncEnumerable<DocumentTreeContext> ExtractEmailFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, EmailFolderJson Input, [EnumeratorCancellation] CancellationToken Token)
    {
        Exception? e = null;
        EmailFolderDataJson? folderData = null;

        try {
            folderData = await ApiClient.EmailFolder.GetAsync(Input.Id, Token); }
        catch (Exception ex) {
            ex.Ignore();
            e = ex; }

        yield return Context.WithError(e);

        if (e is not null)
        {
            yield break;
        }

        // Walks depth-first: each subfolder is yielded, then its whole subtree, before the next
        // sibling. This folder's emails follow after all subfolders.
        foreach (EmailFolderJson folder in (folderData.Folders ?? []).DistinctBy(x => x.Id))
        {
            // An unnamed folder gets a fresh GUID segment, so its path differs on every run.
            DocumentTreeContext ctx = Context with {
                Content = folder,
                Parent = Context.Content,
                ObjectPath = Context.ObjectPath.Add(folder),
                FolderPath = Context.FolderPath.Add(folder.Name ?? Guid.NewGuid().ToString()) };

            yield return ctx;

            await foreach (DocumentTreeContext cct in ExtractEmailFolderItemsAsync(ctx, ApiClient, folder, Token))
            {
                yield return cct;
            }
        }

        // Emails keep the enclosing folder's FolderPath unchanged.
        foreach (EmailJson email in (folderData.Emails ?? []).DistinctBy(x => x.Id))
        {
            DocumentTreeContext ctx = Context with {
                Content = email,
                Parent = Context.Content,
                ObjectPath = Context.ObjectPath.Add(email) };

            yield return ctx;
        }
    }
}
