#nullable enable

using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;
internal partial class DocumentTreeAgent
{
	#region Methods
	/// <inheritdoc />
	protected override async IAsyncEnumerable<DocumentTreeContext> GetItemsAsync([EnumeratorCancellation] CancellationToken Token = default)
	{
		// Without a default client nothing can be fetched, so the walk yields no items at all
		// rather than throwing.
		ApiClient? ApiClient = ApiClients.DefaultClient;
		if (ApiClient is null) yield break;
		// The seed context carries empty paths and blank parent fields; every extractor derives
		// its own context from this one with a with-expression, so these values are the defaults
		// every branch starts from.
		DocumentTreeContext DocumentTreeContext = new DocumentTreeContext
		{
			Content = null,
			Parent = null,
			FolderPath = ImmutableArray<string>.Empty,
			ObjectPath = ImmutableArray<object>.Empty,
			DocumentContent_Document = null,
			DocumentContent_Parent_Id = "",
			DocumentContent_Parent_Type = "",
			Note_Parent_Id = "",
			Note_Parent_Type = "",
			Tag_Parent_Id = "",
			Tag_Parent_Type = "",
			Version_DisplayOrder = null,
			DocumentContent_Folder = null,
			DocumentContent_Version = null
		};

		// The branches are the walk of DocumentTreeAgent.WalkDocumentFolders.cs … .WalkMattersAndNotes.cs (and ExtractNoteItemsAsync). This loop first
		// called the entry points of the ExtractBy*.cs pieces, which do not fit it: ExtractMattersAsync,
		// ExtractDocumentItemsAsync, ExtractEmailItemsAsync and ExtractDocumentVersionsAsync yield their own matter
		// or document again as content, which this loop would expand again without end; ExtractFirmFolderAsync,
		// ExtractDocumentFolderAsync, ExtractNoteFolderAsync and ExtractEmailFolderAsync yield a listing whose
		// folders and items this loop does not walk (the last two list a folder's id as a matter's).
		// The stack holds the pending branches of the walk. It is seeded with the firm root and
		// the matter list, and the loop below pushes a new branch for every container item it
		// sees.
		ConcurrentStack<IAsyncEnumerable<DocumentTreeContext>> ExecuteAgent = new ConcurrentStack<IAsyncEnumerable<DocumentTreeContext>>
		{
			CreateAsync(DocumentTreeContext, ApiClient, Token),
			ExtractMatterAsync(DocumentTreeContext, Matters)
		};

		// The outer loop re-drains the stack, because branches added while one merged pass is
		// running may not be picked up by that pass.
		while (ExecuteAgent.Any())
		{
			// Branches run concurrently up to the Fragile concurrency limit, so items from
			// different branches interleave and come out in no fixed order. Null items are dropped
			// here.
			await foreach (DocumentTreeContext DocumentTreeContextAgent in ExecuteAgent.GetConsumingEnumerable().MergeAsync(() => AgentConcurrency.Fragile).WhereIsNotNull().DefaultAwait())
			{
				// Each item is yielded before its children are queued, so a consumer always sees a
				// parent before anything found beneath it.
				yield return DocumentTreeContextAgent;

				switch (DocumentTreeContextAgent.Content)
				{
					// One matter fans out into three independent branches, for documents, notes
					// and e-mail folders, each starting from this matter's context.
					case MatterJson MatterJson:
						ExecuteAgent.Add(ExtractMatterDocumentTreeAsync(DocumentTreeContextAgent, ApiClient, MatterJson, Token));
						ExecuteAgent.Add(ExtractNoteItemsAsync(DocumentTreeContextAgent, ApiClient, MatterJson, Token));
						ExecuteAgent.Add(CreateAsync(DocumentTreeContextAgent, ApiClient, MatterJson, Token));
						break;
					case global::UniversalMigrator.Connectivity.LexWorkplace.Endpoints.DocumentFolderJson DocumentFolderJson:
						ExecuteAgent.Add(ReadAllAsync(DocumentTreeContextAgent, ApiClient, DocumentFolderJson, File.None, Token));
						break;
					case global::UniversalMigrator.Connectivity.LexWorkplace.Endpoints.NoteFolderJson NoteFolderJson:
						ExecuteAgent.Add(ExtractDocumentTreeAsync(DocumentTreeContextAgent, ApiClient, NoteFolderJson, Token));
						break;
					case global::UniversalMigrator.Connectivity.LexWorkplace.Endpoints.EmailFolderJson EmailFolderJson:
						ExecuteAgent.Add(ExtractDocumentTreeGroupAsync(DocumentTreeContextAgent, ApiClient, EmailFolderJson, Token));
						break;
					case global::UniversalMigrator.Connectivity.LexWorkplace.Endpoints.DocumentFileJson DocumentFileJson:
						ExecuteAgent.Add(ExtractDocumentFileVersionsAsync(DocumentTreeContextAgent, ApiClient, DocumentFileJson, Token));
						break;
					// Versions, note entries and e-mails are leaves, so no further branch is
					// queued for them.
					case global::UniversalMigrator.Connectivity.LexWorkplace.Endpoints.DocumentVersionJson:
					case global::UniversalMigrator.Connectivity.LexWorkplace.Endpoints.NoteEntryJson:
					case global::UniversalMigrator.Connectivity.LexWorkplace.Endpoints.EmailJson:
						break;
					// Failures arrive as ordinary items whose content is the exception. They have
					// already been yielded above for recording, and they stop only their own
					// branch.
					case Exception ContentException:
						break;
				}
			}
		}
	}
	#endregion
}
