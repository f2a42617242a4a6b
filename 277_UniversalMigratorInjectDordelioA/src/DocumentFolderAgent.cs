/*
 * Makes sure a document folder's path exists in its parent matter's resources by splitting the
 * folder name and calling FindOrCreateFolderAsync. The result is the API response, or null when no
 * default client is set.
 */
using System.Linq;
using System.Runtime;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class DocumentFolderAgent :
	Agent<DocumentFolderPacket, Include_DocumentFolder>
{
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

	protected override async Task<object?> InjectItemAsync(Frame<DocumentFolderPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		if(ApiClients.DefaultClient is ApiClient client)
		{
			var matterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent!.Id, x => x.Final.Parent!.Id);
			var paths = FolderNames.SplitFolderName(Input.Final.Folder);

			var response = await client.Resources(matterId).FindOrCreateFolderAsync(paths).DefaultAwait();
			return response;
		}
		return default;
	}
	protected override IQueryable<Frame<DocumentFolderPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentFolderPacket>> DbSet)
		=> base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent!.Type == MigrationDbContextTables.MatterPacket);
}
