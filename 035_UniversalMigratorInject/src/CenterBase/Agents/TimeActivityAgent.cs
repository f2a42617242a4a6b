/*
 * Sends one time entry to the target system as an object instance upsert and returns the resulting
 * id. For each frame it looks up the matter, user and invoice ids in the injected result maps,
 * computes time, rate and total from the packet, and fills a command keyed by the billing-entry
 * definition's field names. Non-billable entries send a zero expected total and a true
 * non-billable flag. When no API client is found or the definition has no type id, nothing is sent
 * and null is returned.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
namespace UniversalMigrator.Inject.CenterBase.Agents;

internal class TimeActivityAgent : Agent<TimeActivityPacket, string, Include_TimeActivity>
{
	public required BillingEntryDefinitionApiCache Model { protected get; init; }
	public required Map_Id_To_Result<MatterPacket,string> MatterResults { protected get; init; }
	public required Map_Id_To_Result<UserPacket,string> UserResults { protected get; init; }
	public required Map_Id_To_Result<ArInvoicePacket,string> InvoiceResults { protected get; init; }
	public required BillingCodeInstanceApiCache BillingCodes { protected get; init; }
	//
	protected override async Task<string?> InjectItemAsync(Frame<TimeActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		string? ret = null;
		if (ApiClients.BestOrAny(Input) is ApiClient ApiClient && Model.ObjectDefinition_TypeId is long TypeId)
		{
			var MatterId = StorageAccess.GetIfPresentOrThrow(Input, MatterResults, static x => x.Final.Parent.Id);
			var UserId = StorageAccess.GetIfPresentOrThrow(Input, UserResults, static x => x.Final.User.Id);
			var BillId = StorageAccess.GetIfPresentOrThrow(Input, InvoiceResults, static x => x.Final.ArInvoice.Id);
			//
			Input.Final.Values_Computed(out TimeSpan Time, out decimal Rate, out decimal ActualTotal);
			var IsBillable = Input.Final.IsBillable;
			// Only the total is zeroed: units and rates are still sent, so 1.5 hours at 200
			// non-billable goes out with units 1.5, rate 200, expected total 0 and the
			// non-billable flag set.
			if (!IsBillable) ActualTotal = 0;
			//
			var CommandBuilder = new CommandBuilder();
			CommandBuilder.Add(Model.Field_Matter, MatterId);
			CommandBuilder.Add(Model.Field_User, UserId);
			CommandBuilder.Add(Model.Field_Bill, BillId);
			CommandBuilder.Add(Model.Field_Class, Model.Field_Class_Time);
			CommandBuilder.Add(Model.Field_Type, Model.Field_Type_Time);
			CommandBuilder.Add(Model.Field_Date, Input.Final.Date_Computed());
			CommandBuilder.Add(Model.Field_Description, Input.Final.Description_Computed());
			// TimeEntry can be null, in which case a null billing-code id is added.
			CommandBuilder.Add(Model.Field_BillingCode, BillingCodes.TimeEntry?.Id);
			// TotalHours is a fractional double, so 90 minutes becomes 1.5; the same value is used
			// for both actual and billable units.
			CommandBuilder.Add(Model.Field_Actual_Units, Time.TotalHours);
			CommandBuilder.Add(Model.Field_Actual_Rate, Rate);
			CommandBuilder.Add(Model.Field_Billable_Units, Time.TotalHours);
			CommandBuilder.Add(Model.Field_Billable_Rate, Rate);
			CommandBuilder.Add(Model.Field_Expected_Total, ActualTotal);
			CommandBuilder.Add(Model.Field_IsNonBillable, !IsBillable);
			// The builder returned by WithMeta is the one sent, so the reassignment is needed.
			CommandBuilder = CommandBuilder.WithMeta(Model, Input);
			// The frame's current result id is passed alongside the type id, and the returned
			// string becomes this frame's result.
			var tret = await ApiClient.ObjectInstances.UpsertAsync(TypeId, Input.Result.Id, CommandBuilder);
			ret = tret;
		}
		return ret;
	}
}
