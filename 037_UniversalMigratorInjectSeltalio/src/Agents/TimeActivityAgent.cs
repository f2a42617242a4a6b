/*
 * Pushes time activities to the remote system. Each frame's matter, user and invoice ids are
 * turned into remote ids through the injected maps. A Paid or Unpaid status comes from the linked
 * invoice's outstanding override. Then one upsert keyed by the result Id is sent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using SELTALIO_API_CLIENT = UniversalMigrator.Connectivity.Seltalio.ApiClient;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class TimeActivityAgent : Agent<TimeActivityPacket, TimeActivityJson, Include_TimeActivity>
{
	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
	public required Map_Id_To_Result<ArInvoicePacket, string> Invoices { protected get; init; }
	public required Invoice_Rows InvoiceData { protected get; init; }
	public required TimeActivityStatusPicklistCache StatusList { protected get; init; }

	protected override async Task<TimeActivityJson> InjectItemAsync(Frame<TimeActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		TimeActivityJson @return = null;
		
		SELTALIO_API_CLIENT? api = ApiClients.BestOrAny(Input);
		
		// Without an API client no lookups run, nothing is sent and null is returned.
		if (api is not null)
		{
			// The matter is resolved with GetOrThrow, while the owner and invoice use
			// GetIfPresentOrThrow.
			string Matter = StorageAccess.GetOrThrow(Input, Matters, i => i.Final.Parent.Id);
			string Owner  = StorageAccess.GetIfPresentOrThrow(Input, Users, i => i.Final.User.Id);
			string? Invoice = StorageAccess.GetIfPresentOrThrow(Input, Invoices, i => i.Final.ArInvoice.Id);

			Frame<ArInvoicePacket>? inv = InvoiceData.ById.GetIfPresentOrThrow(Input.Final.ArInvoice.Id, FrameExceptions.MissingInvoice);
			
			// Paid is chosen only when the invoice was found and its outstanding override equals
			// exactly 0. For example, an override of 12.5, a null override or a missing invoice
			// all give Unpaid. The value is null if the cache lacks the chosen item.
			string? Status = (inv?.Final?.Outstanding.Override == 0) ? StatusList.Item_Paid?.Value : StatusList.Item_Unpaid?.Value;
            
			DateTimeOffset? date = Input.Final.Date;
			
			// A null date fails this comparison and falls to the next line, so missing dates and
			// dates earlier than UnknownMin both become UnknownMin.
			if (date < DateTimeOffsets.UnknownMin)
				date = null;
			
			date ??= DateTimeOffsets.UnknownMin;
			
			// The computed duration is sent as fractional hours, so 90 minutes becomes 1.5.
			Input.Final.Values_Computed(out var duration, out var rate, out _);

			DeprecatedTimeActivityCommand cmd = new()
			{
				seltalio_pm__Matter__c              = Matter,
				seltalio_pm__Bill__c                = Invoice,
				seltalio_pm__Billed_By__c           = Owner,
				seltalio_pm__Date__c                = date, 
				seltalio_pm__Rate__c                = rate,
				seltalio_pm__Duration__c            = (double?)duration.TotalHours,
				seltalio_pm__Billable__c            = Input.Final.IsBillable,
				seltalio_pm__Status__c              = Status,
				seltalio_pm__Time_Entry_Description_Long__c = Input.Final.SubjectAndDescription_Computed()
			};
			
			@return = await api.TimeActivity.UpsertDynamicAsync(Input.Result.Id, cmd);
		}
		return @return;
	}
}
