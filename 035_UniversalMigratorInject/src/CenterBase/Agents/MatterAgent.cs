/*
 * Builds a field command from one migrated matter frame and upserts it as an object instance
 * through an API client chosen for that frame. The linked practice-area and client-contact ids
 * come from result maps filled by earlier injections. The object type id and field keys come from
 * the definition cache in Model. When there is no client or no type id, nothing is sent and the
 * item's result stays null.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Inject.CenterBase.Agents
{
    internal class MatterAgent : Agent<MatterPacket,string,Include_Matter>
    {
		/// <summary>
		/// Maps practice-area source ids to the ids their own injection returned, so the matter can
		/// reference the target-side record.
		/// </summary>
		public required Map_Id_To_Result<PracticeAreaPacket, string> PracticeAreaResults
		{
			protected get;
			init;
		}

		/// <summary>
		/// Maps contact source ids to their injected ids; the matter's client contact is resolved
		/// through it.
		/// </summary>
		public required Map_Id_To_Result<ContactPacket, string> ContactResults
		{
			protected get;
			init;
		}

		public required MatterDefinitionApiCache Model
		{
			protected get;
			init;
		}

		protected override async Task<string> InjectItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			string? Id = null;
			var ApiClient = this.ApiClients.BestOrAny(Input);                    
			// Without a client for this frame, the call is skipped and null is returned.
			if (ApiClient is not null)
			{ 
				if (this.Model.ObjectDefinition_TypeId is not null)
				{
					// The cast is reached only after the null check above, so it cannot see a
					// missing value.
					var ObjectDefinition_TypeId = (long) this.Model.ObjectDefinition_TypeId;
	                var Definition_PracticeArea_Id = this.StorageAccess.GetIfPresentOrThrow(Input,this.PracticeAreaResults,x=>x.Final.PracticeArea.Id);
	                var Definition_ClientContact_Id = this.StorageAccess.GetOrThrow(Input,this.ContactResults,x=>x.Final.ClientContact.Id);
	                // The computed subject fills both the name and subject fields, and the
	                // reference code fills both the display number and reference code fields.
	                var CommandBuilder = new CommandBuilder()
	                .Add(this.Model.Field_PracticeArea,Definition_PracticeArea_Id)
	                .Add(this.Model.Field_ClientContact_Id,Definition_ClientContact_Id)
	                .Add(this.Model.Field_Name,Input.Final.Subject_Computed())
					.Add(this.Model.Field_Subject,Input.Final.Subject_Computed())
					.Add(this.Model.Field_Description,Input.Final.Description_Computed())
	                .Add(this.Model.Field_DisplayNumber,Input.Final.ReferenceCode)
	                .Add(this.Model.Field_ReferenceCode,Input.Final.ReferenceCode)
	                .Add(this.Model.Field_Status,Input.Final.MatterStage.Id)
	                .Add(this.Model.Field_Date_Opened,Input.Final.Date_Opened?.Format().AsIso8601())
	                .Add(this.Model.Field_Date_Closed,Input.Final.Date_Closed?.Format().AsIso8601())
	                .WithMeta(this.Model,Input);

					// The id already held in the frame's result goes with the upsert, and the
					// returned id becomes this item's result.
					Id = await ApiClient.ObjectInstances.UpsertAsync(ObjectDefinition_TypeId,Input.Result.Id,CommandBuilder).DefaultAwait();
				}
			}
			return Id;
			
        }
    }    
}
