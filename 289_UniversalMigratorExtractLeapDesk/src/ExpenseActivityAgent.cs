/*
 * Streams cost recovery records from the default Leap Desktop client over the computed activity
 * date range, fetches each record's detail and turns it into an expense activity packet if its
 * invoice id passes Options.Includes_Invoice. GetItemsAsync produces the list items,
 * ConvertItemAsync looks up the detail for one item, and ConvertItemsAsync combines both into at
 * most one packet. If no default client is set, neither listing nor conversion yields anything.
 */
using CPillar.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.RecordTypes;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetail.Physical;
using UniversalMigrator.Connectivity.LeapDesktop.Settings;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Extract.LeapDesktop.Queries;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

class ExpenseActivityAgent
	: Agent<GlobalCostRecoveryJson, Include_ExpenseActivity>
{
	public required Include_Activities_DateRange Include_Activities_DateRange { protected get; init; }
	public required FirmUserCache Users { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		GlobalCostRecoveryJson Input,
		QueryExtractorInputContext InputContext)
	{
		if (ApiClients.DefaultClient is { } client)
		{
			// A record whose detail lookup returns null yields no packet.
			if(await client.GlobalCostRecovery.GetAsync(Input.CostRecoveryGUID) is { } detail)
			{
				await foreach (object item in ConvertItemsAsync(Input, detail))
					yield return item;
			}
		}
	}

	protected async IAsyncEnumerable<object> ConvertItemsAsync(
		GlobalCostRecoveryJson Input,
		CostRecoveryDetailJson Details)
	{
		// Falls back to CNullable.NewGuidString() when the record has no GUID.
		string id = Input.CostRecoveryGUID ?? CNullable.NewGuidString();
		string matterId = GetMatterId(Input.MatterGUID);
		string invoiceId = GetInvoiceId(Details.InvoiceGUID);
		// Records whose invoice id is not included are dropped without output.
		if (Options.Includes_Invoice(invoiceId))
		{
			string staffId = GetStaffId(Input.StaffGUID);
			decimal unitCount = Input.Quantity;
			decimal unitRate = 0;
			// Decimal division by zero throws, so a zero quantity keeps the rate at 0; otherwise a
			// 30.00 ex-tax total over quantity 3 gives a rate of 10.00.
			if (Input.Quantity != 0)
			{
				unitRate = Input.TotalExTax / Input.Quantity;
			}

			// Every billing mode other than NotBillable is treated as billable.
			bool isBillable = Input.BillingMode != BillingModes.NotBillable;

			PacketStatus packetStatus = Input.Deleted
				? PacketStatus.Deleted
				: PacketStatus.Active;

			// Both the list item and its detail are stored, so the source content keeps all
			// fields, not only the mapped ones.
			string content = Serialize(new RawContentJson
			{
				Item = Input,
				Detail = Details,
			});
			// The detail's billing description is listed first, so it takes precedence over the
			// item's.
			string description = (string?)new[]
					{
					Details.BillingDescription,
					Input.BillingDescription,
				}.WhereIsNotBlank().Coalesce();

			string referenceCode = Details.TransactionNumber ?? CNullable.NewGuidString();
			yield return new Frame<ExpenseActivityPacket>
			{
				Original =
					{
						Status = packetStatus,
						Id = id,
						ReferenceCode = referenceCode,
						Description = description,
						Date = Input.TransactionDate,
						IsBillable = isBillable,
						Total =
							{
								Override = Input.TotalExTax
							},
						Unit =
							{
								Rate = unitRate,
								Count = unitCount
							},
						Parent =
							{
								Type = MigrationDbContextTables.MatterPacket,
								Id = matterId,
							},
						ArInvoice =
							{
								Id = invoiceId
							},
						ExpenseActivityTemplate =
							{
								Id = Input.TaskCodeId ?? CNullable.NewGuidString()
							},
						User =
							{
								Id = staffId
							}
					},
				Source =
					{
						Content = content
					}
			}.Create();
		}
	}

	protected override async IAsyncEnumerable<GlobalCostRecoveryJson> GetItemsAsync(
		CancellationToken Token)
	{
		if (ApiClients.DefaultClient is { } client)
		{
			// Copies the client's default query with the date range and the web-request
			// concurrency setting applied.
			var query = client.GlobalCostRecovery.GetQuery() with
			{
				Range = Include_Activities_DateRange.DateRange_Computed(),
				Threads = AgentConcurrency.WebRequests,
			};

			await foreach (GlobalCostRecoveryJson item in query.AsItems(Token))
				yield return item;
		}
	}
}
