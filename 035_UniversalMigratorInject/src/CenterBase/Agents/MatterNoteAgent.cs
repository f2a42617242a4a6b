/*
 * Injects only notes whose parent is a matter, as object instances linked to that matter's
 * injected id. The action-plan filter narrows the frames to matter parents, so InjectItemAsync
 * receives only notes whose parent id refers to a matter. Like the matter injection, it sends
 * nothing and returns null when there is no API client or object type id.
 */
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Inject.CenterBase.Agents
{
    internal class MatterNoteAgent : Agent<NotePacket,string,Include_MatterNote>
    {
		/// <summary>
		/// Maps matter source ids to the ids their own injection returned; the note's parent is
		/// looked up here.
		/// </summary>
		public required Map_Id_To_Result<MatterPacket, string> MatterResults
		{
			protected get;
			init;
		}

		public required NoteDefinitionApiCache Model
		{
			protected get;
			init;
		}
        protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
        {
                // The base filter is applied first, and the parent-type condition then narrows its
                // result.
                return base.ActionPlanBuilder_ApplyFilter(DbSet)
                    .Where(x=>x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
        }
		protected override async Task<string> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			string? Id = null;
			var ApiClient = this.ApiClients.BestOrAny(Input);
			if (ApiClient is not null)
			{ 
				if (this.Model.ObjectDefinition_TypeId is not null)
				{
					var ObjectDefinition_TypeId = (long) this.Model.ObjectDefinition_TypeId;
	                // The final packet is cast to PolymorphicPacket to reach Parent.Id, the matter
	                // source id that is resolved through MatterResults.
	                var Definition_Matter_Id = this.StorageAccess.GetOrThrow(Input,this.MatterResults,x=>((PolymorphicPacket)x.Final).Parent.Id);
	                var CommandBuilder = new CommandBuilder()
	                .Add(this.Model.Field_Name,Input.Final.Subject_Computed())
					.Add(this.Model.Field_Description,Input.Final.Description_Computed())
	                .Add(this.Model.Field_MatterId,Definition_Matter_Id)
	                .WithMeta(this.Model,Input);

					// The upsert carries the frame's stored result id, and the id it returns
					// becomes the note's result.
					Id = await ApiClient.ObjectInstances.UpsertAsync(ObjectDefinition_TypeId,Input.Result.Id,CommandBuilder).DefaultAwait();
				}
			}
			return Id;
			
        }
    }    
}
