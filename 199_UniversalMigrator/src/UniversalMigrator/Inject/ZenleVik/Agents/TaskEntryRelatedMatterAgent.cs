/*
 * Links each migrated task entry to its related matter on the target system by sending an update
 * that sets the entry's case to the matter's target id. Only packets whose related entity is a
 * matter are selected.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal class TaskEntryRelatedMatterAgent : Agent<TaskEntryRelatedEntityPacket, Include_TaskEntryRelatedMatter, JsonBase<long>>
{
	public required Map_Id_To_Result<TaskEntryPacket, long> TaskEntryResults { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }

	protected override async Task<JsonBase<long>> InjectItemAsync(Frame<TaskEntryRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson? User)
	{
		// Source ids in the input frame are turned into target ids through the recorded results of
		// earlier task-entry and matter injection, so both must have run before this agent.
		var TaskEntryId = StorageAccess.GetOrThrow(Input, TaskEntryResults, TaskEntry => TaskEntry.Final.TaskEntry.Id,		TaskEntry => TaskEntry.Final.TaskEntry.Id);
		var RelatedMatterId = StorageAccess.GetOrThrow(Input, MatterResults, Matter => Matter.Final.RelatedTo.Id,		Matter => Matter.Final.RelatedTo.Id);

		var Request = new TaskEntryCommand
		{
			Case = new IdCommand { Id = RelatedMatterId }
		};

		// The update goes through the shared Concurrent_Http_Requests invoker, and its response is
		// not used.
		await Concurrent_Http_Requests.InvokeAsync(() => ApiClient.TaskEntry.UpdateAsync(TaskEntryId, Request) );

		// The result holds the changed task entry's target id, not the matter id.
		return new JsonBase<long> { Id = TaskEntryId };
	}

	protected override IQueryable<Frame<TaskEntryRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TaskEntryRelatedEntityPacket>> DbSet)
	{
		var Output = base.ActionPlanBuilder_ApplyFilter(DbSet);
		// Keeps the base filter and drops any related entity whose type is not a matter, since
		// MatterResults can only resolve matter ids.
		return Output.Where(x => x.Final.RelatedTo.Type == MigrationDbContextTables.MatterPacket);
	}
}
