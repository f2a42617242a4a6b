/*
 * Creates a folder on a matter for each document folder packet whose parent is a matter. The
 * matter's id comes from the Matters result map by the packet's parent id. The request carries the
 * reference code as its description and metadata from the Users map, and is sent through a shared
 * concurrency limiter.
 */
using System.Linq.Expressions;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class DocumentFolderAgent : Agent<
	DocumentFolderPacket,
	Include_DocumentFolder,
	DocumentFolderJson
	>
{
	public required Map_Id_To_Result<MatterPacket, Int64> Matters
		{ protected get; init; }

	public required Map_Id_To_Result<UserPacket, Int64> Users
		{ protected get; init; }

	protected override async Task<DocumentFolderJson> InjectItemAsync
		(Frame<DocumentFolderPacket> Input,
		ConcurrentInjectorAgent9Context Context,
		ApiClient ApiClient,
		UserJson User)
	{
		// Throws when the parent matter has no recorded result in Matters.
		Int64 MatterId = StorageAccess.GetOrThrow
			(Input, Matters,
			x => x.Final.Parent.Id, x => x.Final.Parent.Id);
		List<String> ReprocessedFolderPath = [];
		ReprocessedFolderPath.Add(FolderNames.SplitFolderName
			(Input.Final.Folder));
		String? FolderPath = ReprocessedFolderPath.Skip(1).JoinPathWeb();

		FolderCommand Request = new FolderCommand()
		{
			Description = Input.Final.ReferenceCode,
			Path = FolderPath
		}
		.WithMeta(Context.Logger, Input.Final, Users);

		Task<DocumentFolderJson> RequestAction() => ApiClient
			.MatterFolder(MatterId)
			.InsertAsync(Request);

		return await Concurrent_Http_Requests
			.InvokeAsync(RequestAction).DefaultAwait();
	}

	/// <summary>
	/// Adds a filter that keeps only packets whose parent is a matter, matching the Matters lookup
	/// in InjectItemAsync.
	/// </summary>
	protected override IQueryable<Frame<DocumentFolderPacket>> ActionPlanBuilder_ApplyFilter
		(IQueryable<Frame<DocumentFolderPacket>> DbSet) => base
			.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where(x => x.Final.Parent.Type ==
				MigrationDbContextTables.MatterPacket);
}
