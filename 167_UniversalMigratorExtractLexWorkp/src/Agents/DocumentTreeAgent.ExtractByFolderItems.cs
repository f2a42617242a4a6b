#nullable enable

using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Exceptions;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;
internal partial class DocumentTreeAgent
{
	#region Methods
	// ExtractDocumentFolderItemsAsync, ExtractNoteFolderItemsAsync and ExtractEmailFolderItemsAsync of this piece
	// repeated, under the same signatures, the fuller ones of DocumentTreeAgent.WalkDocumentFolders.cs, .WalkMattersAndNotes.cs and .WalkEmailFolders.cs (which list the
	// folder's subfolders, its duplicate-path errors and its files, notes or e-mails); those stand there, with this
	// piece's skip of a record that fails validation.
	/// <summary>
	/// Extracts the contents of a specified <see cref="DocumentFolderDataJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentFilesAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFolderDataJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		// The files come back as a task result stream. The folder's display order is yielded
		// first, and each file then replaces it with its own.
		TaskResults<DocumentFileJson> Result = ApiClient.DocumentFolder.ListMattersAsync(Input.Id, Token);

		yield return Context with
		{
			Version_DisplayOrder = Input.DisplayOrder
		};

		await foreach (DocumentTreeContext DocumentTreeContext in Result
			.Select(x => Context with
			{
				Content = x,
				Version_DisplayOrder = x.DisplayOrder
			})
			.Distinct())
		{
			yield return DocumentTreeContext;
		}
	}
	#endregion
}
