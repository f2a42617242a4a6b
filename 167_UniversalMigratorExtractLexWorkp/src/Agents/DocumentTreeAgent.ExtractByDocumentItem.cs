#nullable enable

using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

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
	public async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentFolderAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFolderJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Lists one document folder. A failed call is yielded as an error item instead of being
		// thrown, so the rest of the walk keeps going.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		DocumentContentDataJson? Result = null;
		Exception? ResultError = null;

		try
		{
			Result = await ApiClient.DocumentContent.ListDocumentFolderAsync(Input.Id, Token).ConfigureAwait(false);
		}
		catch (Exception ConnectivityError)
		{
			ConnectivityError.Ignore();
			ResultError = ConnectivityError;
		}
		// Both items are always yielded, the error first and then the result. On failure the
		// result item carries null content, which the dispatcher drops.
		yield return Context.WithError(ResultError);
		yield return Context with { Content = Result };

	}

	/// <summary>
	/// Extracts the contents of a specified <see cref="DocumentFileJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentVersionsAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFileJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		// The version query is only set up here. Each version is stamped with its owning
		// document's id, so it can be traced back to that document on its own.
		AsyncEnumerationResult<DocumentVersionJson> Result = ApiClient.DocumentVersion.GetVersionsAsync(
			Input.Id,
			Token,
			x => x with
			{
				DocumentContent_Document = Input.Id
			});

		// The file itself is yielded ahead of its versions, with the parent matter and display
		// order attached. If ParentMatter is null, GetMatterId receives null.
		yield return Context with
		{
			DocumentContent_Document = Input.Id,
			DocumentContent_Parent_Id = GetMatterId(Input.ParentMatter?.Id!),
			DocumentContent_Parent_Type = MigrationDbContextTables.MatterPacket,
			Content = Input,
			Version_DisplayOrder = Input.DisplayOrder
		};

		// Null versions are skipped, and Distinct removes duplicate contexts. It compares by value
		// only if DocumentTreeContext is a record with value equality.
		await foreach (DocumentTreeContext ExtractedContext in Result
			.Where(x => x is not null)
			.Select(x => Context with
			{
				DocumentContent_Document = Input.Id,
				Content = x
			})
			.Distinct())
		{
			yield return ExtractedContext;
		}
	}
	#endregion
}
