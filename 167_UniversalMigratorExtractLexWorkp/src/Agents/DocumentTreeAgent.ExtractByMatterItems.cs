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
	/// Extracts the contents of the <see cref="MatterJson"/> root folders.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractMattersAsync(DocumentTreeContext Context, ApiClient ApiClient, IEnumerable<MatterJson> Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Streams the matter list as it is read. A failure while fetching the next matter ends the
		// list, keeps the matters already yielded, and reports the error at the end.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		IAsyncEnumerator<MatterJson>? MatterEnumerator = null;
		MatterJson? MatterContents = null;
		Exception? ExtractError = null;

		try
		{
			while (true)
			{
				try
				{
					// The enumerator is created inside the try block, so a failure to start the
					// enumeration is caught the same way as a failure during MoveNextAsync.
					MatterEnumerator ??= Input.GetAsyncEnumerator(Token);
					if (!await MatterEnumerator.MoveNextAsync().ConfigureAwait(false)) break;
					MatterContents = MatterEnumerator.Current;
				}
				catch (Exception ConnectivityError)
				{
					ConnectivityError.Ignore();
					ExtractError = ConnectivityError;
					break;
				}

				// Each matter is filed under the firm before its files folder is walked, so the
				// parent is yielded first.
				yield return Context with
				{
					DocumentContent_Parent_Id = GetFirmId(),
					DocumentContent_Parent_Type = MigrationDbContextTables.FirmPacket,
					Content = MatterContents
				};

				await foreach (DocumentTreeContext ExtractedFilesFolder in ExtractFilesFolderAsync(Context, ApiClient, MatterContents, Token).ConfigureAwait(false))
				{
					yield return ExtractedFilesFolder;
				}
			}
		}
		finally
		{
			// The enumerator is disposed on a normal end, on a break after an error, and when the
			// consumer stops iterating early.
			if (MatterEnumerator is not null) await MatterEnumerator.DisposeAsync().ConfigureAwait(false);
		}
		// Always yielded; its content is null unless enumerating the matters failed.
		yield return Context with { Content = ExtractError };
	}

	/// <summary>
	/// Extracts the contents of a specified <see cref="MatterJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractMatterAsync(DocumentTreeContext Context, ApiClient ApiClient, MatterJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Input is not null-checked here, so a null matter fails on Input.Id before any call is
		// made.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);

		DocumentContentDataJson? Result = null;
		Exception? ResultError = null;

		try
		{
			Result = await ApiClient.DocumentContent.ListMatterAsync(Input.Id, Token).ConfigureAwait(false);
		}
		catch (Exception ConnectivityError)
		{
			ConnectivityError.Ignore();
			ResultError = ConnectivityError;
		}
		// The error item comes first, then the listing. On failure the listing item has null
		// content.
		yield return Context.WithError(ResultError);
		yield return Context with { Content = Result };
	}
	#endregion
}
