/*
 * Turns each legacy activity entry into at most one time, expense or fee packet. It resolves the
 * entry's invoice, matter and client ids through the injected caches, then chooses the parent
 * record: the matter, or the client's contact when only the client resolves. The entry's activity
 * kind decides which packet type is built. The include rule for that kind, checked against the
 * invoice id, decides whether the packet is emitted at all. Every packet also stores the
 * serialized source entry.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

internal class ActivityEntryAgent : Agent<ActivityEntry, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required Include_FeeActivity Include_FeeActivity { protected get; init; }

	public required MatterCache_ByReferenceCode Matters { protected get; init; }
	public required ClientCache_ByReferenceCode Clients { protected get; init; }
	public required ArTransactionCache_ByBillingReferenceCode Invoices { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityEntry Input, QueryExtractorInputContext InputContext)
	{
		string id			= GetActivityEntryId(Input.MatterReferenceCode, Input.Id);
		string invoiceId	= GetInvoiceId_ByBillingReferenceCode(Input.ArInvoiceId, Invoices);

		// A billed entry whose invoice cannot be resolved takes the Activity_Billed_NoInvoice
		// value instead of an empty id. That value is what reaches both the include check and the
		// packet's ArInvoice.
		if (Input.BilledStatus == ActivityBilledStatus.Billed && invoiceId.IsNullOrEmpty())
		{
			invoiceId = Activity_Billed_NoInvoice;
		}

		ActivityKind	kind		= Input.ActivityType.GetActivityKind();
		bool			isBillable	= !Input.ActivityType.IsNonBillable();

		string matterId				= GetMatterIdByReferenceCode(Input.ClientRefernceCode, Input.MatterReferenceCode, Matters);
		string clientId				= GetClientIdByReferenceCode(Input.ClientRefernceCode, Clients);
		string parent_0_id			= matterId;
		string parent_0_tableName	= MigrationDbContextTables.MatterPacket;

		// The client becomes the parent only when the matter id is blank and the client id is not.
		// If both are blank, the parent stays the matter table with a blank id.
		if (matterId.IsBlank() && clientId.IsNotBlank())
		{
			parent_0_tableName	= MigrationDbContextTables.ContactPacket;
			parent_0_id			= clientId;
		}

		// This switch has no default case, so an activity kind other than Time, Expense or Fee
		// yields nothing.
		switch (kind)
		{
			case ActivityKind.Time:
			{
				// If the include rule rejects this invoice id, the entry produces no output.
				if (Include_TimeActivity.Includes_Invoice(invoiceId))
				{
					// GetValueOrDefault turns a missing duration, rate or total override into its
					// type's default value, such as 0.
					Frame<TimeActivityPacket> item = new()
					{
						Original =
						{
							Id					= id,

							Description			= Input.Description,
							Date				= Input.Date.WithTimeZone(TargetTimeZone.Value),

							Duration			= Input.Duration						.GetValueOrDefault	(),
							HourlyRate			= Input.HourtlyRate						.GetValueOrDefault	(),

							IsBillable			= isBillable,

							Total				= { Override = Input.Total_Override		.GetValueOrDefault	() },
							Parent				= PolymorphicIds.From(parent_0_id, parent_0_tableName),
							ArInvoice			= { Id = invoiceId },
						},
						Source = { Content = SerializeToString(Input) },
					};
					yield return item.CreateIfValid()!;
				}
				break;
			}
			case ActivityKind.Expense:
			{
				if (Include_ExpenseActivity.Includes_Invoice(invoiceId))
				{
					// Expense and fee packets carry no duration or hourly rate; only time packets
					// set them.
					Frame<ExpenseActivityPacket> item = new()
					{
						Original =
						{
							Id					= id,

							Description			= Input.Description,
							Date				= Input.Date.WithTimeZone(TargetTimeZone.Value),

							IsBillable			= isBillable,

							Total				= { Override = Input.Total_Override		.GetValueOrDefault	() },
							Parent				= PolymorphicIds.From(parent_0_id, parent_0_tableName),
							ArInvoice			= { Id = invoiceId },
						},
						Source = { Content = SerializeToString(Input) },
					};
					yield return item.CreateIfValid()!;
				}
				break;
			}
			case ActivityKind.Fee:
			{
				if (Include_FeeActivity.Includes_Invoice(invoiceId))
				{
					Frame<FeeActivityPacket> item = new()
					{
						Original =
						{
							Id					= id,

							Description			= Input.Description,
							Date				= Input.Date.WithTimeZone(TargetTimeZone.Value),

							IsBillable			= isBillable,

							Total				= { Override = Input.Total_Override		.GetValueOrDefault	() },
							Parent				= PolymorphicIds.From(parent_0_id, parent_0_tableName),
							ArInvoice = { Id = invoiceId },
						},
						Source = { Content = SerializeToString(Input) },
					};
					yield return item.CreateIfValid()!;
				}
				break;
			}
		}
	}
}
