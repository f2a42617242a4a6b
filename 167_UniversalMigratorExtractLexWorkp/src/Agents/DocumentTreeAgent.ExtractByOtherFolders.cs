#nullable enable

using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Exceptions;
using UniversalMigrator.Extensions;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;
internal partial class DocumentTreeAgent
{
	#region Methods
	/// <summary>
	/// Extracts the contents of the <see cref="DocumentFolderDataJson.ChildFolders"/>
	/// and <see cref="DocumentFolderDataJson.ChildFiles"/> of the specified
	/// <see cref="DocumentFolderDataJson"/>.
	/// </summary>
	/// <param name="Context">The <see cref="DocumentTreeContext"/> where the extracted results will be stored.</param>
	/// <param name="ApiClient">The <see cref="ApiClient"/> used to communicate with the DMS endpoints.</param>
	/// <param name="Input">The records to extract.</param>
	/// <param name="Token">The <see cref="CancellationToken"/> used to cancel any pending extraction calls.</param>
	/// <returns>
	/// An <see cref="IAsyncEnumerable{Item}"/> containing the extracted results.
	/// </returns>
	public async IAsyncEnumerable<DocumentTreeContext> ExtractOtherFoldersAsync(DocumentTreeContext Context, ApiClient ApiClient, DocumentFolderDataJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		// Only folders already inside a document folder context walk their children. At the top
		// level nothing is yielded.
		ParameterNullException.ThrowIfNull(Context);
		ParameterNullException.ThrowIfNull(ApiClient);
		ParameterNullException.ThrowIfNull(Input);

		if (ValidationException.IgnoreRecord(Input))
			yield break;

		if (Context.DocumentContent_Folder is not null)
		{
			// A null child list is treated as empty. Each child is yielded only as its id, not as
			// a folder record.
			foreach (DocumentFolderJson ChildFolder in Input.ChildFolders ?? [])
			{
				// Ignore folders that are the current context. (The build's context holds the current
				// folder itself, and a folder's id is a plain number: the two are compared by id.)
				if (Context.DocumentContent_Folder?.Id != ChildFolder.Id)
					yield return Context with { Content = ChildFolder.Id };
			}
		}
	}
	#endregion
}
