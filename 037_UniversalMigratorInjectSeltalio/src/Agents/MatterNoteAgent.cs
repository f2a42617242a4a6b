/*
 * Upserts notes attached to matters as Seltalio note records, one command per frame. The filter
 * override narrows the base action plan to notes whose parent is a matter. InjectItemAsync then
 * resolves the parent matter and the note's users through the injected maps before sending the
 * command.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;
using System.Linq;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

using Include = UniversalMigrator.Agents.Include_MatterNote;
using Packet = UniversalMigrator.Storage.NotePacket;
using UniversalMigrator.Connectivity.Seltalio;
using ApiClient = UniversalMigrator.Connectivity.Seltalio.ApiClient;
using UniversalMigrator.Connectivity.Seltalio.Json;
using Document = UniversalMigrator.Connectivity.Seltalio.Json.NoteJson;
using DocumentCommand = UniversalMigrator.Connectivity.Seltalio.Json.NoteCommand;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Inject.Seltalio.Agents;

[Agent<Include>()]
internal class MatterNoteAgent
	: Agent<
		Packet,
		Document,
		Include
		>
{
	public required Map_Id_To_Result<NoteCategoryPacket, String> NoteCategories
	{
		protected get; init;
	}




	public required Map_Id_To_Result<MatterPacket, String> Matters
	{
		protected get; init;
	}



	public required Map_Id_To_Result<UserPacket, String> Users
	{
		protected get; init;
	}
	/// <summary>
	/// The matter filter is applied on top of the base filter, so notes with other parent types
	/// never reach InjectItemAsync.
	/// </summary>
	protected override IQueryable<Frame<Packet>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<Packet>> DbSet)
	{
		return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
	}


	protected override async Task<NoteJson?> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		ApiClient? ApiClient = ApiClients.BestOrAny(Input);
		if (ApiClient == null)
			return null;

		// Despite its name, this value is the resolved parent matter id, and it goes into the
		// note's matter field rather than OwnerId.
		String Input_Document_Owner_Id = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id);
		// NullIfBlank turns an empty mapped id into null, so the ?? below can fall back to the
		// creator.
		String? Input_Document_UpdatedBy_Id = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.Updated.By.Id).NullIfBlank();
		String? Input_Document_CreatedBy_Id = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.Created.By.Id).NullIfBlank();
		// The last updater is preferred; for example, if the updated-by id is blank and the
		// created-by id resolves, the creator becomes owner. If both are blank, OwnerId is null.
		String? Input_Document_OwnerId = Input_Document_UpdatedBy_Id ?? Input_Document_CreatedBy_Id;

		DocumentCommand Command = new DocumentCommand()
		{
			OwnerId = Input_Document_OwnerId,
			seltalio_pm__lit_Matter__c = Input_Document_Owner_Id,
			Name = Input.Final.Subject_Computed(),
			seltalio_pm__lit_Note__c = Input.Final.Description_Computed(),
		};

		// As in the matter agent, the upsert is keyed by the id already held in the frame's
		// result.
		return await ApiClient.Note.UpsertDynamicAsync(Input.Result.Id, Command);
	}
}
