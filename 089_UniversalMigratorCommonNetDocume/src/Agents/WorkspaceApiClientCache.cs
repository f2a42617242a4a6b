/*
 * Streams each workspace of a cabinet from the workspace API as it arrives, supplying the values
 * that this cabinet dictionary cache holds.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class WorkspaceApiClientCache :
	CabinetApiDictionaryCache<string, NevJson>
{
	protected override async IAsyncEnumerable<NevJson> GetValuesAsync(
		ApiClient ApiClient,
		string CabinetId,
		CabinetJson Cabinet)
	{
		var workspaces = ApiClient.Workspace.ListAsync(CabinetId);

		await foreach (var workspace in workspaces.DefaultAwait())
			yield return workspace;
	}
}
