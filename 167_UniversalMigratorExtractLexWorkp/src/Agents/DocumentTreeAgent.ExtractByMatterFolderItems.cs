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
	/// Extracts the files folder of a specified <see cref="MatterJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	internal async IAsyncEnumerable<DocumentTreeContext> ExtractFilesFolderAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// The matter's own folder is named by its slug, and the matter name is added to the object
		// path. The document items underneath are walked from the original, unextended context.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		yield return Context.AppendingFolder(Input.Slug()) with
		{
			ObjectPath = [.. Context.ObjectPath, Input.Name!],
			DocumentContent_Document = Input.Id,
			DocumentContent_Parent_Id = GetMatterId(Input.Id),
			DocumentContent_Parent_Type = MigrationDbContextTables.MatterPacket,
			Content = Input
		};

		await foreach (DocumentTreeContext ExtractedItem in ExtractDocumentItemsAsync(Context, ApiClient, Input, Token))
		{
			yield return ExtractedItem;
		}
	}

	/// <summary>
	/// Extracts the document items portion of a specified <see cref="MatterJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	internal async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		// The matter is yielded first, filed under itself as a matter packet, so its folders have
		// a parent record.
		yield return Context with
		{
			Content = Input,
			DocumentContent_Document = Input.Id,
			DocumentContent_Parent_Id = GetMatterId(Input.Id),
			DocumentContent_Parent_Type = MigrationDbContextTables.MatterPacket
		};

		DocumentFolderDataJson? MatterContents = null;
		Exception? ExtractError = null;

		try
		{
			// If this fails, no folders are walked and the error item is yielded last.
			MatterContents = await ApiClient.DocumentFolder.ListMatterRootAsync(Input.Id, Token).ConfigureAwait(false);
		}
		catch (Exception ConnectivityError)
		{
			MatterContents.Ignore();
			ConnectivityError.Ignore();
			ExtractError = ConnectivityError;
		}

		if (MatterContents is not null)
		{
			await foreach (DocumentTreeContext ExtractedFolder in ExtractDocumentFolderItemsAsync(Context, ApiClient, MatterContents, Token).ConfigureAwait(false))
			{
				yield return ExtractedFolder;
			}
		}

		yield return Context with { Content = ExtractError };
	}
	#endregion
}
