/*
 * Attaches each migrated task to its migrated matter in the target system. Frames are first
 * filtered to relations whose related entity is a matter. For each one, the task id and the matter
 * id are resolved through the two id maps, and the task is updated so its WhatId points at the
 * matter.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using DomainConnectorJson = UniversalMigrator.Connectivity.Seltalio.Json.TaskJson;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class TaskEntryRelatedMatterAgent
	: Agent<
		TaskEntryRelatedEntityPacket,
		DomainConnectorJson,
		UniversalMigrator.Agents.Include_TaskEntryRelatedMatter>
{
	public required Map_Id_To_Result<TaskEntryPacket, string> TaskEntries
	{
		protected get;
		init;
	}

	public required Map_Id_To_Result<MatterPacket, string> Matters
	{
		protected get;
		init;
	}

	protected override async Task<DomainConnectorJson> InjectItemAsync(Frame<TaskEntryRelatedEntityPacket> Input, UniversalMigrator.Agents.ConcurrentInjectorAgent9Context Context)
	{
		DomainConnectorJson ret = null;

		var ApiClient = ApiClients.BestOrAny(Input);
		// When no API client is available, nothing is updated and null is returned.
		if (ApiClient != null)
		{
			// Throws rather than returning an empty id when the task entry has no mapped result.
			var task_id = StorageAccess
				.GetOrThrow(Input, TaskEntries, x => x.Final.TaskEntry.Id);

			var rel_id = StorageAccess
				.GetOrThrow(Input, Matters, x => x.Final.RelatedTo.Id);

			var Command = new Connectivity.SalesForceBase.Json.TaskCommand
			{
				WhatId = rel_id
			};

			ret = await ApiClient.Task.UpdateFullAsync(task_id, Command);
		}
		return ret;
	}
	protected override IQueryable<Frame<TaskEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryRelatedEntityPacket>> DbSet)
	{
		// The base filter runs first, and the matter-type restriction is added on top of it.
		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
	}
}
