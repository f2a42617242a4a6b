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
	/// <summary>
	/// Extracts the contents of a specified <see cref="DocumentFolderJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFolderDataJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Records that fail validation are skipped silently, together with everything beneath
		// them.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		if (ValidationException.IgnoreRecord(Input))
			yield break;

		// The folder inherits its parent's id and type from the context, so nested folders stay
		// attached to the matter they came from.
		yield return Context.AppendingFolder(Input.Slug()) with
		{
			DocumentContent_Document = Input.Id,
			DocumentContent_Parent_Id = Context.DocumentContent_Parent_Id,
			DocumentContent_Parent_Type = Context.DocumentContent_Parent_Type,
			Content = Input
		};

		await foreach (DocumentTreeContext ExtractedItem in ListDocumentFolderAsync(Context, ApiClient, Input, Token))
		{
			yield return ExtractedItem;
		}

		// Child folders are walked in a context with one further folder level appended.
		await foreach (DocumentTreeContext ExtractedItem in ExtractOtherFoldersAsync(Context.AppendingFolder(), ApiClient, Input, Token))
		{
			yield return ExtractedItem;
		}
	}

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

	/// <summary>
	/// Extracts the contents of a specified <see cref="NoteFolderDataJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractNoteFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, NoteFolderDataJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		// Skipped records end this branch before any item is yielded.
		if (ValidationException.IgnoreRecord(Input))
			yield break;

		yield return Context with
		{
			Note_Parent_Id = Context.Note_Parent_Id,
			Note_Parent_Type = Context.Note_Parent_Type,
			Content = Input
		};

		// This call passes the same context and input back to this method, so it recurses with
		// identical arguments.
		await foreach (DocumentTreeContext ExtractedItem in ExtractNoteFolderItemsAsync(Context, ApiClient, Input, Token))
		{
			yield return ExtractedItem;
		}
	}

	/// <summary>
	/// Extracts the contents of a specified <see cref="EmailFolderDataJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractEmailFolderItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, EmailFolderDataJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		// Records that fail validation are dropped together with their contents.
		if (ValidationException.IgnoreRecord(Input))
			yield break;

		yield return Context with
		{
			Email_Parent_Id = Context.Email_Parent_Id,
			Email_Parent_Type = Context.Email_Parent_Type,
			Content = Input
		};

		await foreach (DocumentTreeContext ExtractedItem in ExtractEmailItemsAsync(Context, ApiClient, Input, Token))
		{
			yield return ExtractedItem;
		}
	}
	#endregion
}
