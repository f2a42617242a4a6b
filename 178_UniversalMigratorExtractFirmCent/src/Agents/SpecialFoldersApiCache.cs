/*
 * Supplies this cache's single value by awaiting one API call for the special folders and
 * returning its response unchanged.
 */
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.SpecialFolders;

namespace UniversalMigrator.Extract.FirmCentral.Agents;


internal class SpecialFoldersApiCache :
	Agents.ApiValueCache<SpecialFolderResponseJson>
{
	protected override async Task<SpecialFolderResponseJson> GetValueAsync(ApiClient ApiClient)
	{
		return await ApiClient.Folders.GetSpecialFoldersAsync()
			.DefaultAwait();
	}
}
