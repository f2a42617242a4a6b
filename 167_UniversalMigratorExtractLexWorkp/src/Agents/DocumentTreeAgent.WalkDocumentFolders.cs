/*
 * Lists the contents of a matter or a document folder through the API client and turns the listing
 * into a stream of tree contexts. Each ReadAllAsync overload first yields the incoming context
 * carrying any listing error, then passes the listing, null after a failure, to
 * ExtractDocumentFolderItemsAsync. That method yields breadcrumbs, then subfolders, then files,
 * each copied from the caller's context.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
	public override async IAsyncEnumerable<DocumentTreeContext> ReadAllAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, File InputFile, CancellationToken Token)
	{
		DocumentFolderDataJson? ParsedData = null;
		Exception? Error = null;

		try
		{
			ParsedData = await ApiClient.DocumentFolder.ListAsync(Input, Token).ConfigureAwait(continueOnCapturedContext: false);
		}
		catch (Exception e)
		{
			e.Ignore();
			Error = e;
		}

		// The incoming context is yielded whether or not the listing succeeded, with a null error
		// on success, so it comes before any of its children.
		yield return Context.WithError(Error);

		await foreach (var Result in ExtractDocumentFolderItemsAsync(Context, ApiClient, ParsedData, Token).ConfigureAwait(false))
		{
			yield return Result;
		}
	}

	/// <summary>
	/// Same flow as the matter overload, but lists the children of one folder.
	/// </summary>
	public override async IAsyncEnumerable<DocumentTreeContext> ReadAllAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFolderJson Input, File InputFile, CancellationToken Token)
	{
		DocumentFolderDataJson? ParsedData = null;
		Exception? Error = null;

		try
		{
			ParsedData = await ApiClient.DocumentFolder.ListAsync(Input, Token).ConfigureAwait(continueOnCapturedContext: false);
		}
		catch (Exception e)
		{
			e.Ignore();
			Error = e;
		}

		yield return Context.WithError(Error);

		await foreach (var Result in ExtractDocumentFolderItemsAsync(Context, ApiClient, ParsedData, Token).ConfigureAwait(false))
		{
			yield return Result;
		}
	}

	public async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFolderDataJson? Group, CancellationToken Token)
	{
		// A listing that fails validation is skipped with everything beneath it (as in the repeat of
		// this method that stood in DocumentTreeAgent.ExtractByFolderItems.cs).
		if (ValidationException.IgnoreRecord(Group))
			yield break;

		GetDirectories(Group?.DirectoryHierarchy, Group?.Directories, out var Folders, out var Breadcrumbs);

		foreach (var Breadcrumb in Breadcrumbs)
		{
			// Breadcrumbs replace only the content, so their parent and paths stay those of the
			// calling context.
			var BreodcrumbContext = Context with
			{
				Content = Breadcrumb,
			};

			yield return BreodcrumbContext;
		}

		foreach (var Folder in Folders)
		{
			// A folder becomes a child of the current node: ObjectPath gains the folder and
			// FolderPath gains its name through Coalesce.
			var FolderContext = Context with
			{
				Content = Folder,
				Parent = Context.Content,
				ObjectPath = Context.ObjectPath.Add(Folder),
				FolderPath = Context.FolderPath.Add(Folder.Name.Coalesce()),
				DocumentContent_Folder = Folder,
			};

			yield return FolderContext;
		}

		foreach (var Document in (Group?.Files).EmptyIfNull())
		{
			// A document extends ObjectPath but keeps FolderPath as the path of its containing
			// folder.
			var DocumentContext = Context with
			{
				Content = Document,
				Parent = Context.Content,
				ObjectPath = Context.ObjectPath.Add(Document),
				DocumentContent_Document = Document,
			};

			yield return DocumentContext;
		}
	}
}
