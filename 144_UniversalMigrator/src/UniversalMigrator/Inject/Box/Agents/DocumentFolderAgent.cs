/*
 * Creates or locates a Box folder for each document-folder packet and returns that folder's full
 * record. Frames are grouped per item and narrowed with WhereParentIsBlank before planning, and
 * the concurrency limit is AgentConcurrency.WebRequests. The folder path comes from the packet's
 * Folder string, split by FolderNames.
 */
#nullable enable
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Inject.Box.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;
using UniversalMigrator.Storage;

using static UniversalMigrator.Storage.FrameFiltering_WhereParentIn_2;

internal class DocumentFolderAgent : Agent<
	DocumentFolderPacket,
	FolderFull,
	Include_DocumentFolder>
{
	protected override IEnumerable<Expression<Func<Frame<DocumentFolderPacket>, object>>> ActionPlanBuilder_GroupBy()
	{
		yield return ActionPlanBuilderGrouping.GroupByItem<DocumentFolderPacket>();
	}

	protected override IQueryable<Frame<DocumentFolderPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentFolderPacket>> DbSet)
	{
		return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereParentIsBlank();
	}
	protected override int Maximum_Concurrent_Groups() => AgentConcurrency.WebRequests;
	protected override async Task<FolderFull?> InjectItemAsync(Frame<DocumentFolderPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		var path = FolderNames.SplitFolderName(Input.Final.Folder);
		// The cached helper returns only an id, so the folder is fetched again to get a record
		// carrying FolderEndpoint.DefaultFields.
		var id = await AgentContext.ApiClient.PathHelper.CachedFindOrCreateFolderAsync(path);
		return await AgentContext.ApiClient.BoxClient.Folders.GetFolderByIdAsync(id, queryParams: new()
		{
			Fields = FolderEndpoint.DefaultFields,
		});
	}
}
