/*
 * Maps each source practice area to a practice area in the target API. It reuses an existing one
 * whose trimmed name equals the item's computed subject, and creates one through an upsert only
 * when none matches.
 */
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static UniversalMigrator.Storage.StorageInterfaceExtensions;

namespace UniversalMigrator.Inject.ZenleVik.Agents
{
	class PracticeAreaAgent : Agent<PracticeAreaPacket, Include_PracticeArea, JsonBase<long>>
	{
		public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }
		
		/// <summary>
		/// Group concurrency is set to AgentConcurrency.None, because the lookup below reads the
		/// whole list before any create.
		/// </summary>
		protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

		protected override async Task<JsonBase<long>> InjectItemAsync(Frame<PracticeAreaPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
		{
			var Result				 = default(JsonBase<long>);
			
			var Subject					 = Input.Final.Subject_Computed();

			if (Result is null)
				Result				 = (await ApiClient.PracticeArea.ListAsync().ToListAsync()).Where(x => x.Name.TrimSafe().AsText().Equals(Subject)).FirstOrDefault();

			if (Result is null)
			{
				var Request			 = new PracticeAreaCommand
				{
					Name					 = Subject,
				}.WithMeta(Context.Logger, Input.Final, Users);

				Result				 = await Concurrent_Http_Requests.InvokeAsync(()=>ApiClient.PracticeArea.UpsertAsync(Input.Result.Id, Request));
			}

			return Result;
		}
	}
}
