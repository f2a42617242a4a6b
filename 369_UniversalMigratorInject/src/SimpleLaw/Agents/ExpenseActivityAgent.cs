/*
 * Sends migrated expense activities to SimpleLaw, first turning each record's user, template,
 * invoice and parent references into ids held in the injected result maps. The filter admits only
 * activities whose parent is a contact or a matter, the same two types InjectItemAsync branches
 * on. A record with no stored result id is inserted, and any other is updated under that id.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class ExpenseActivityAgent : Agent<ExpenseActivityPacket, Include_ExpenseActivity, object>
{
	/// <summary>
	/// Required at creation; InjectItemAsync reads these maps to fill the request's reference
	/// fields with stored result ids.
	/// </summary>
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
	public required Map_Id_To_Result<ExpenseActivityTemplatePacket, string> Templates { protected get; init; }
	public required Map_Id_To_Result<ArInvoicePacket, string> ArInvoices { protected get; init; }


	protected override IQueryable<Frame<ExpenseActivityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ExpenseActivityPacket>> DbSet)
	{
		// Each parent type admitted here has its own branch in InjectItemAsync.
		var Tables = new List<string>
		{
			MigrationDbContextTables.ContactPacket,
			MigrationDbContextTables.MatterPacket
		};
		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.WhereActivityIs(Options)
			.Where(x => Tables.Contains(x.Final.Parent.Type));
	}

	protected override async Task<object> InjectItemAsync(Frame<ExpenseActivityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
	{
		object? Renderable = null;
		var BillingPersonId = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.User.Id);
		var ActivityTypeId = StorageAccess.GetIfPresentOrThrow(Input, Templates, x => x.Final.ExpenseActivityTemplate.Id);
		var ArInvoiceId = StorageAccess.GetIfPresentOrThrow(Input, ArInvoices, x => x.Final.ArInvoice.Id);
		// Both stay null unless a branch below matches; the filter admits only these two parent
		// types.
		Optional<string> ParentType = null!;
		Optional<string> ParentId = null!;
		if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket)
		{
			ParentType = ParentTypes.Matter;
			ParentId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id);
		}
		else if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket)
		{
			ParentType = ParentTypes.Contact;
			ParentId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id);
		}

		var Body = new ExpenseActivityRequestJson
		{
			ParentId = ParentId,
			ParentType = ParentType,
			BillingPersonId = BillingPersonId,
			ActivityTypeId = ActivityTypeId,
			Billable = Input.Final.IsBillable
				? Constants.adverb_boolean_yes
				: Constants.adverb_boolean_no,
			Date = Input.Final.Date,
			Description = Input.Final.Description,
			Amount = Input.Final.Total.Override,
			ArInvoiceId = ArInvoiceId
		}
			.WithMeta(Input, UserResults);
		var Request = Body.AsDataReqest();
		// A blank result id means nothing has been created yet, so the activity is inserted;
		// otherwise the existing record is updated by that id.
		if (Input.Result.Id.IsBlank())
		{
			if (Renderable is null)
			{
				Renderable = await ApiClient.ExpenseActivity.InsertAsync(Request).DefaultAwait();
			}
		}
		else
		{
			if (Renderable is null)
			{
				Renderable = await ApiClient.ExpenseActivity.UpdateAsync(Input.Result.Id, Request).DefaultAwait();
			}
		}

		return Renderable;
	}
}
