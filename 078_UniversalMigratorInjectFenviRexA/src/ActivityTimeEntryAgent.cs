/*
 * Creates one time activity through the default API client for each time entry packet that has no
 * result id yet and whose invoice passes the include option. It returns the created record, or
 * null when the entry is skipped. Matter and user ids come from earlier result maps, the custom
 * rate comes from a shared cache, and the amounts come from the packet's computed values.
 */
using CYNOVIA.FenviRex;
using System;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;
internal class ActivityTimeEntryAgent : Agent<TimeActivityPacket, long, TimeActivityJson, Include_TimeActivity_Unbilled>
{
	public required Map_Id_To_Result<MatterPacket, long> Matters { protected get; init; }
	public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

	public required UserApiCache UserApiCache { protected get; init; }
	public required RateApiCache_CustomRate CustomRates { protected get; init; }

	protected override async Task<TimeActivityJson> InjectItemAsync(Frame<TimeActivityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		TimeActivityJson? value = null;
		ApiClient? ApiClient = ApiClients.DefaultClient;
		if (ApiClient is not null)
		{
			if (Input.Result.Id.IsBlank() && Options.Includes_Invoice(Input.Final.ArInvoice.Id))
			{
				// The matter is optional and may stay null, while the user id must resolve or the
				// lookup throws.
				long? Matter_Id = this.StorageAccess.GetIfPresentOrThrow(Input, Matters, x => x.Final.Parent.Id, x => x.Final.Parent.Id);
				long Contact_Id = this.StorageAccess.GetOrThrow(Input, Users, x => x.Final.User.Id, x => x.Final.User.Id);
				RateJson? rateJson = CustomRates.Value;
				TimeSpan duration = default;
				decimal unitPrice = default, totalPrice = default;
				Input.Final.Values_Computed(out duration, out unitPrice, out totalPrice);
				// Non-billable entries keep their hours but send zero price and amount, and
				// billing behavior stays Bill either way.
				if (!Input.Final.IsBillable) { unitPrice = 0m; totalPrice = 0m; }
				// Both hour fields take the full duration, so 1 h 30 min sends 1.5. An entry
				// without a date uses the migration start time, and the rate id is null when the
				// cache holds no rate.
				value = await ApiClient.TimeActivity.AddAsync(
					new TimeActivityRequest
					{
						Contact_Id = Contact_Id,
						Matter_Id = Matter_Id,
						BillingBehavior = TimeActivityBillingBehavior.Bill,
						ActualHours = (decimal?)duration.TotalHours,
						BillableHours = (decimal?)duration.TotalHours,
						RateUnitPrice = unitPrice,
						BillableAmount = totalPrice,
						IsBillable = Input.Final.IsBillable,
						TimestampDate = Input.Final.Date ?? this.MigrationStartedAt.Value,
						Description = Input.Final.SubjectAndDescription_Computed(),
						Rate_Id = rateJson?.Id,
					}
				).DefaultAwait();
			}
		}
		return value;
	}
}
