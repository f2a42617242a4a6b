/*
 * Turns source time-activity records into time activity packets for migration. GetItemsAsync
 * streams records from the injected query, and ConvertItemAsync maps each one to a frame parented
 * on a matter packet through its action link, with the invoice id left unknown. It yields the
 * frame's CreateIfValid result and stores the serialized input as source content.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.FenviRex;
using CYNOVIA.FenviRex.Authentication;
using UniversalMigrator.Agents;
using System;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required TimeActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (TimeActivityJson Input, QueryExtractorInputContext InputContext)
	{
		// Interpolation turns a null Id into an empty string instead of throwing.
		string TimeActivityId = $"{Input.Id}";

		// When this include is disabled, records are still read but nothing is yielded for them.
		if (Include_TimeActivity.IsEnabled())
		{
			// Start from the source amount; only no-charge entries are overridden to zero, so their
			// hours and rate still carry over while the billed total does not.
			decimal ComputedBillableAmount = Input.BillableAmount;
			if (Input.BillingBehavior == TimeActivityBillingBehavior.NoCharge)
				ComputedBillableAmount = 0;

			// A missing Links object or link gives an empty string here.
			string OwnerId = $"{Input.Links?.Owner}";
			string ActionId = $"{Input.Links?.Action}";
			
			string ParentPacketReferenceType = MigrationDbContextTables.MatterPacket;
			string ArInvoiceId = UnknownId;

			Frame<TimeActivityPacket> Frame = new()
			{
				Original =
				{
					Id = TimeActivityId,

					Description = Input.Description ?? "-",
					Date = Input.TimestampDate,
					Duration = TimeSpan.FromHours(Input.BillableHours),
					HourlyRate = Input.RateUnitPrice ?? 0,
					IsBillable = Input.IsBillable,
					Total =
					{
						Override = ComputedBillableAmount,
					},
					Parent = PolymorphicIds.From(ActionId, ParentPacketReferenceType),
					ArInvoice = { Id = ArInvoiceId },
					User = { Id = OwnerId },

					Created = { At = Input.CreatedTimestamp },
					Updated = { At = Input.ModifiedTimestamp },
				},
				Source =
				{
					Content = Serialize(Input),
				},
			};

			yield return Frame.CreateIfValid();
		}
	}
	protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync (CancellationToken Token)
	{
		// The query object itself serves as the item stream.
		return Cache;
	}
}
