/*
 * Fetches the clientele contents of the firm library folder. The folder id comes from the
 * special-folders cache.
 */
using System.Threading.Tasks;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

/// <summary>
/// Obtains the top-level of the firm library.
/// </summary>
internal partial class FirmFolderContentsApiCache : ApiValueCache<ResponseJson>
{
	public required SpecialFoldersApiCache SpecialFolders { protected get; init; }

	protected override async Task<ResponseJson> GetValueAsync(
		ApiClient ApiClient)
	{
		ResponseJson output = null;

		// If the special-folders value or its firm library is null, no request is made and the
		// result is null.
		string firmLibraryId = SpecialFolders.Value?.FirmLibrary?.Id;
		if (firmLibraryId is not null)
		{
			output = await ApiClient.Folders.ListAllAsync(
				firmLibraryId,
				ContentFolderType.Clientele,
				TOP, 500, SKIP);
		}

		return output;
	}
}
