#nullable enable

using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;
internal partial class DocumentTreeAgent
{
	#region Methods
	/// <summary>
	/// Extracts the contents of the <see cref="FirmJson"/> root folder.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractFirmFolderAsync(DocumentTreeContext Context, ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		// Lists the firm's root folder. A failure is yielded as an error item rather than stopping
		// the walk.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);

		DocumentContentDataJson? Result = null;
		Exception? ResultError = null;

		try
		{
			Result = await ApiClient.DocumentContent.ListFirmAsync(Token).ConfigureAwait(false);
		}
		catch (Exception ConnectivityError)
		{
			ConnectivityError.Ignore();
			ResultError = ConnectivityError;
		}
		yield return Context.WithError(ResultError);
		yield return Context with { Content = Result };
	}
	#endregion
}
