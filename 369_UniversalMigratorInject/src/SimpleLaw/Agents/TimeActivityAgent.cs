/*
 * Sends migrated time activity frames to SimpleLaw through the API client.
 * ActionPlanBuilder_ApplyFilter keeps only frames that pass the activity options and whose parent
 * is a contact or a matter packet. InjectItemAsync turns each frame's referenced ids into result
 * ids through the five required maps and builds the request. It inserts the record when the frame
 * has no result id yet, and otherwise updates that id.
 */
using System;
using System.Linq.Expressions;
using System.Text.Json;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using Expression = System.Linq.Expressions.Expression;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

// ==> HOW TO: ADD / REMOVE JSON FIELDS <==
// grep for: ADD/REMOVE JSON FIELDS in following files
// -> Connectivity/SimpleLaw/Models/JSON/Request/___RequestJson.cs
// -> Injector/.../___Agent.cs

// ==> HOW TO: ADD / REMOVE CLASSES <==
// grep for: ADD/REMOVE CLASSES in following files
// -> Connectivity/SimpleLaw/ApiClient.cs
// -> Injector/.../___Agent.cs

internal class TimeActivityAgent : Agent<TimeActivityPacket
	, Include_TimeActivity, object>
{
	/// <summary>
	/// These maps turn source packet ids into the string ids used as the request's parent, billing
	/// person, activity type and invoice ids. They are set at construction and read only from this
	/// class or its subclasses.
	/// </summary>
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
    public required Map_Id_To_Result<TimeActivityTemplatePacket, string> Templates { protected get; init; }
    public required Map_Id_To_Result<ArInvoicePacket, string> ArInvoices { protected get; init; }

	// this is why we care about matters / contacts as resolvers
	// otherwise simplelaw stores no metadata about activity parent
	protected override IQueryable<Frame<TimeActivityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TimeActivityPacket>> DbSet)
	{
		// The parent filter compares against this list, so adding a parent type here also needs a
		// matching branch in InjectItemAsync.
		var Tables = new[] {
			MigrationDbContextTables.ContactPacket, 
			MigrationDbContextTables.MatterPacket
		}.ToList();
			
		return base.ActionPlanBuilder_ApplyFilter(DbSet)
			.WhereActivityIs(Options)
			.Where(x => Tables.Contains(x.Final.Parent.Type));
	}

	protected override async Task<object?> InjectItemAsync(Frame<TimeActivityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
	{
		object? Result = null;
		
		var User = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.User.Id, x => x.Final.User.Id);
		var Template = StorageAccess.GetIfPresentOrThrow(Input, Templates, x => x.Final.TimeActivityTemplate.Id, x => x.Final.TimeActivityTemplate.Id);
		var Invoice = StorageAccess.GetIfPresentOrThrow(Input, ArInvoices, x => x.Final.ArInvoice.Id, x => x.Final.ArInvoice.Id);
			
		string ParentType;
		string Parent;
		
		// The parent's table picks both the SimpleLaw parent type and the map that resolves its
		// id. Any other table throws UnableToResolveException.
		if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket) {
			ParentType = Activity.Type.MatterPacket;
			Parent = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
		} else if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket) {
			ParentType = Activity.Type.ContactPacket;
			Parent = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
		} else {
			throw new UnableToResolveException(Input.Final.Parent);
		}
		
        // ADD/REMOVE JSON FIELDS
        var Request = new TimeActivityRequestJson {
			ParentId = Parent,
			ParentType = ParentType,
			BillingPersonId = User,
			ActivityTypeId = Template,
			
			Billable = Input.Final.IsBillable ? "true" : "false", // NOT bool as per API impl
			
			Date = Input.Final.Date,
			Description = Input.Final.Description,
			Hours = (int)Input.Final.Duration.TotalHours,
			Minutes = Input.Final.Duration.Minutes,
			
			Rate = Input.Final.HourlyRate,
			RateType = Activity.SimpleLawApi.RateType.HOURLY,
	
			Amount = Input.Final.Total.Override,
			ArInvoiceId = Invoice,
		};

		// Duration is split into truncated whole hours plus the minutes part. For example, 25h30m
		// gives Hours 25 and Minutes 30.
		var DataRequest = Request.WithMeta(Input, UserResults).AsDataReqest();

		// A blank result id means the frame has no SimpleLaw record yet. Result starts as null, so
		// ??= always assigns the API response here.
		if (Input.Result.Id.IsBlank())
		{
			Result ??= await ApiClient.TimeActivity.InsertAsync(DataRequest).DefaultAwait();
		} else {
			Result ??= await ApiClient.TimeActivity.UpdateAsync(Input.Result.Id, DataRequest).DefaultAwait();
		}

		return Result;
	}
}
