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
	/// Extracts the contents of a specified <see cref="EmailFolderJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractEmailFolderAsync(DocumentTreeContext Context, ApiClient ApiClient, EmailFolderJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Lists one e-mail folder. A failed call becomes an error item followed by a result item
		// with null content.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		EmailFolderDataJson? Result = null;
		Exception? ResultError = null;

		try
		{
			Result = await ApiClient.EmailFolder.ListMatterRootAsync(Input.Id, Token).ConfigureAwait(false);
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
	/// Extracts the contents of a specified <see cref="EmailJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractEmailItemsAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Yields the matter twice: once filed under the firm as document content, and once as the
		// e-mail parent of this matter.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		yield return Context with
		{
			Content = Input,
			DocumentContent_Document = Input.Id,
			DocumentContent_Parent_Id = GetFirmId(),
			DocumentContent_Parent_Type = MigrationDbContextTables.FirmPacket
		};

		yield return Context with
		{
			Content = Input,
			Email_Parent_Id = GetMatterId(Input.Id),
			Email_Parent_Type = MigrationDbContextTables.MatterPacket
		};

		EmailFolderDataJson? MatterContents = null;
		Exception? ExtractError = null;

		try
		{
			// If this call fails, no folders are walked. The error is reported only at the end,
			// after any folder items.
			MatterContents = await ApiClient.EmailFolder.ListMatterRootAsync(Input.Id, Token).ConfigureAwait(false);
		}
		catch (Exception ConnectivityError)
		{
			MatterContents.Ignore();
			ConnectivityError.Ignore();
			ExtractError = ConnectivityError;
		}

		if (MatterContents is not null)
		{
			await foreach (DocumentTreeContext ExtractedFolder in ExtractEmailFolderItemsAsync(Context, ApiClient, MatterContents, Token).ConfigureAwait(false))
			{
				yield return ExtractedFolder;
			}
		}

		// This item is always yielded; its content is null when the call succeeded, and the
		// dispatcher then drops it.
		yield return Context with { Content = ExtractError };
	}
	#endregion
}
