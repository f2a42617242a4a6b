#nullable enable

using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;
internal partial class DocumentTreeAgent
{
	#region Methods
	/// <summary>
	/// Extracts the contents of a specified <see cref="NoteFolderJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractNoteFolderAsync(DocumentTreeContext Context, ApiClient ApiClient, NoteFolderJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Lists the contents of one note folder. A failure becomes an error item followed by a
		// result item with null content.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		NoteFolderDataJson? Result = null;
		Exception? ResultError = null;

		try
		{
			Result = await ApiClient.NoteFolder.ListMatterRootAsync(Input.Id, Token).ConfigureAwait(false);
		}
		catch (Exception ConnectivityError)
		{
			ConnectivityError.Ignore();
			ResultError = ConnectivityError;
		}
		yield return Context.WithError(ResultError);
		yield return Context with { Content = Result };
	}

	/// <summary>
	/// Extracts the note items of a specified <see cref="MatterJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractNoteItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, CancellationToken Token)
	{
		// The arguments are not null-checked here, unlike the sibling extractors.
		NoteFolderDataJson? MatterContents = null;
		Exception? ExtractError = null;

		try
		{
			// A failed call is recorded as an error item and the method goes on with null
			// contents.
			MatterContents = await ApiClient.NoteFolder.ListMatterRootAsync(Input.Id, Token).DefaultAwait();
		}
		catch (Exception ConnectivityError)
		{
			ConnectivityError.Ignore();
			ExtractError = ConnectivityError;
		}

		yield return Context.WithError(ExtractError);
		yield return Context with { Content = MatterContents };

		// An empty segment is appended to the folder path, so notes sit one level below the matter
		// with a blank folder name, filed under the matter.
		yield return Context with
		{
			FolderPath = Context.FolderPath.Add(""),
			DocumentContent_Parent_Id = GetMatterId(Input.Id),
			DocumentContent_Parent_Type = MigrationDbContextTables.MatterPacket,
			Content = MatterContents
		};

		// MatterContents is null when the call above failed, and ExtractNoteFolderItemsAsync
		// throws on a null Input, so this branch then ends with that exception.
		await foreach (DocumentTreeContext ExtractedFolder in ExtractNoteFolderItemsAsync(Context, ApiClient, MatterContents!, Token).DefaultAwait())
		{
			yield return ExtractedFolder;
		}
	}
	#endregion
}
