/*
 * Converts each source task into a task command and upserts it in the target API, keyed by the
 * item's stored result id. The assignee comes from the mapped creator user. Priority and
 * completion are translated from the source enums, and a missing due date becomes
 * DateTimeOffsets.UnknownMax.
 */
using System;
using System.Collections.Immutable;
using System.Linq.Expressions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Storage.StorageInterfaceExtensions;

namespace UniversalMigrator.Inject.ZenleVik.Agents
{
	class TaskEntryAgent : Agent<TaskEntryPacket, Include_TaskEntry, JsonBase<long>>
	{
		public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }
		
		protected override async Task<JsonBase<long>> InjectItemAsync(Frame<TaskEntryPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
		{
			// The creator id serves as both selectors. If no mapped user id comes back, the
			// default API client's id is used, and failing that 0L.
			var Assignee_Result		 = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.Created.By.Id, x => x.Final.Created.By.Id) ?? ApiClients.ByClient.TryGetValue(ApiClients.DefaultClient)?.Id ?? 0L;
			var Now					 = DateTimeOffset.UtcNow;
			// Any priority other than Low or High, including unlisted values, maps to Medium.
			var Priority			 = Input.Final.Priority switch 
			{
				TaskEntryPacketPriority.Low => TaskEntryPriority.Low,
				TaskEntryPacketPriority.High => TaskEntryPriority.High,
				_ => TaskEntryPriority.Medium
			};
			var Completed			 = Input.Final.Stage is TaskEntryPacketStage.Completed;
			var Due					 = Input.Final.Due.At ?? DateTimeOffsets.UnknownMax;

			var Request				 = new TaskEntryCommand
			{
				Name					 = Input.Final.Subject_Computed(),
				Description				 = Input.Final.Description_Computed(),
				Priority				 = Priority,
				Completed				 = Completed,
				Due_Date				 = Due,
				
				Staff					 = [new() { Id = Assignee_Result }],

			}.WithMeta(Context.Logger, Input.Final, Users);

			var Result				 = await Concurrent_Http_Requests.InvokeAsync(()=>ApiClient.TaskEntry.UpsertAsync(Input.Result.Id, Request));
			return Result;
		}
	}
}
