/*
 * Sends migrated notes whose parent is a matter to Clio as matter notes. The action-plan filter
 * keeps only frames whose Parent.Type is MatterPacket, so InjectItemAsync sees only notes with a
 * matter parent. It resolves the parent's Clio id from the Matters map. It builds a note request
 * with a shortened subject and a detail text plus text type taken from the description. It then
 * creates the note, or updates it when a result id is already stored.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using CYNOVIA.Clio.Entities.Json;
using static CYNOVIA.Clio.Http.Configuration;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class MatterNoteAgent : Agent<NotePacket, NoteJson, Include_MatterNote>
{
	public required Map_Id_To_Result<MatterPacket, long> Matters
	{
		protected get;
		init;
	}

	protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
	{
		var Baseline = base.ActionPlanBuilder_ApplyFilter(DbSet);

		// The base filter is kept and narrowed further, so notes attached to other parent kinds
		// are left out here.
		var Additional = Baseline.Where(_ => _.Final.Parent.Type == MigrationDbContextTables.MatterPacket);

		return Additional;
	}

	protected override async Task<NoteJson> InjectItemAsync(Frame<NotePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		long MatterId = StorageAccess.GetOrThrow(Input, Matters, _ => _.Final.Parent.Id);

		// The computed subject is cut to the Clio note subject limit.
		string? Subject = Input.Final.Subject_Computed().Ellipsize(Notes.Subject.MaxLength);

		// GetText gives the detail text and the Detail_Text_Type sent with it.
		var (DetailPlainText, DetailType) = GetText(Input.Final.Description);

		// The detail length is checked before the request is built and before any API call.
		Assert_NoteDescription_Length_IsValid(DetailPlainText);
		NoteRequest Body_New = new()
		{
			Matter_Id = MatterId,

			Type = NoteJsonType.Matter,

			Date = Input.Final.Date_Computed(),

			Subject = Subject,
			Detail = DetailPlainText,
			Detail_Text_Type = DetailType,
		};

		// Create or update follows the Result.Id rule: blank means AddItem, a long means
		// UpdateItem, anything else throws UnparsableResultIdException.
		NoteJson? Creation = ApiClients.BestOrAny(Input) switch
		{
			{ } Client =>
				Input.Result.Id.IsBlank() switch
				{
					true => (
						await Client
							.WithoutCaching
							.Notes
							.AddItem
							.ByData(Body_New)
							.AsDataOrExceptionAsync()
							.DefaultAwait()
						),
					false => (
						Input.Result.Id.Parse().AsLong().TryGetValue() switch
						{
							long Id => (
								await Client
									.WithoutCaching
									.Notes
									.UpdateItem
									.WithId(Id)
									.ByData(Body_New)
									.AsDataOrExceptionAsync()
									.DefaultAwait()
								),
							null => throw new UnparsableResultIdException(),
						}
					),
				},

			null => throw new NoValidApiClientException(),
		};

		return Creation;
	}
}
