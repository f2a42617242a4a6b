/*
 * Turns legacy activity rows into time, expense or fee activity packets, and expense-code names
 * into expense activity templates. ActivityAgent sorts each activity by its transaction type and
 * rate type, then checks that kind's include filter against the raw invoice number. It yields at
 * most one packet per activity, and none when no kind matches. Totals come from the billed slip
 * value once billed; before that they are zero for no-charge slips or computed from rate and
 * quantity. The template agent reads its input from the shared name cache and yields a template
 * only while its include filter is enabled.
 */
namespace UniversalMigrator.Extract.TimeSlips.Agents;

using Legacy;
using Storage;
using Task = System.Threading.Tasks.Task;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

internal class ActivityAgent : Agent<Activity, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required Include_FeeActivity Include_FeeActivity { protected get; init; }
	/// <summary>
	/// Category names, used to fill in a missing activity description and as the template agent's
	/// source.
	/// </summary>
	public required NameCache Names { protected get; init; }

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(Activity Input, QueryExtractorInputContext InputContext)
	{
		// Time and fee entries share a transaction type and differ only by hourly versus flat-fee
		// rate. Each kind must also pass its own include filter on the raw invoice number.
		var isTime = Input.TransactionType == ActivityTransactionType.TimeEntry && Input.RateType == ActivityRateType.Hourly && Include_TimeActivity.Includes_Invoice(Input.RawInvoiceNumber);
		var isExpense = Input.TransactionType == ActivityTransactionType.ExpenseEntry && Include_ExpenseActivity.Includes_Invoice(Input.RawInvoiceNumber);
		var isFee = Input.TransactionType == ActivityTransactionType.TimeEntry && Input.RateType == ActivityRateType.FlatFee && Include_FeeActivity.Includes_Invoice(Input.RawInvoiceNumber);

		var description = Input.Description;

		// A blank description falls back to the category name's subject, then its description,
		// skipping blank ones. If the category is not cached, the description stays blank.
		if (description.IsBlank() && Names.ById.TryGetValue(Input.ActivityCategoryId, out var name))
			description = new string?[] { name.Activity_Subject(), name.Activity_Description() }.WhereIsNotBlank().Coalesce()!;

		var activityId = $"{Input.Id}";
		// Only DoNotBill makes an activity non-billable. NoCharge stays billable but can total
		// zero.
		var isBillable = Input.BillStatus != ActivityBillStatus.DoNotBill;
		// Created, updated and transaction date are all taken from the start date, shifted into
		// the target time zone.
		var created = Input.StartDate.WithTimeZone(TargetTimeZone.Value);
		var updated = Input.StartDate.WithTimeZone(TargetTimeZone.Value);
		var userId = $"{Input.UserId}";
		var matterId = $"{Input.MatterId}";
		var transactionDate = Input.StartDate.WithTimeZone(TargetTimeZone.Value);
		// Built with the invoice extractor's helper from the matter id and raw invoice number, the
		// same inputs that helper is given there.
		var invoiceId = InvoiceExtractor.InvoiceId(Input.MatterId, Input.RawInvoiceNumber);
		var templateId = $"{Input.ActivityCategoryId}";

		if (isTime)
		{
			var duration = Input.Duration;
			var hourlyRate = Input.RateValue;
			var total = ComputeTotal_Time(Input.Billed, Input.BillStatus, Input.BilledSlipValue, hourlyRate, duration);

			yield return new Frame<TimeActivityPacket>
			{
				Original =
				{
					Id = activityId,
					Description = description,
					Date = transactionDate,
					Duration = duration,
					HourlyRate = hourlyRate,
					IsBillable = isBillable,
					Total = { Override = total },
					Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = invoiceId },
					TimeActivityTemplate = { Id = templateId },
					User = { Id = userId },
					Created = { At = created },
					Updated = { At = updated },
				},
			}.Create();
		}
		else if (isExpense)
		{
			// The stored quantity is scaled down by 1000 to get the unit count used for both the
			// unit and the total.
			var units = Input.Quantity / 1000;
			var unitPrice = Input.Price;
			var total = ComputeTotal_Expense(Input.Billed, Input.BillStatus, Input.BilledSlipValue, units, unitPrice);

			yield return new Frame<ExpenseActivityPacket>
			{
				Original =
				{
					Id = activityId,
					Description = description,
					Date = transactionDate,
					IsBillable = isBillable,
					Total = { Override = total },
					Unit = { Rate = unitPrice, Count = units },
					Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = invoiceId },
					ExpenseActivityTemplate = { Id = templateId },
					User = { Id = userId },
					Created = { At = created },
					Updated = { At = updated },
				},
			}.Create();
		}
		else if (isFee)
		{
			var total = ComputeTotal_Fee(Input.Billed, Input.BillStatus, Input.BilledSlipValue, Input.RateValue);

			yield return new Frame<FeeActivityPacket>
			{
				Original =
				{
					Id = activityId,
					Description = description,
					Date = transactionDate,
					IsBillable = isBillable,
					Total = { Override = total },
					Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = invoiceId },
					FeeActivityTemplate = { Id = templateId },
					User = { Id = userId },
					Created = { At = created },
					Updated = { At = updated },
				},
			}.Create();
		}
	}

	static decimal ComputeTotal_Time(bool Billed, ActivityBillStatus BillStatus, decimal BilledSlipValue, decimal HourlyRate, System.TimeSpan Duration)
	{
		// Negated switch: the false arm matches when Billed is true, so billed slips keep their
		// billed value. An unbilled hourly slip of 1.5 hours at 200 gives 300, or 0 if it is
		// NoCharge.
		return !Billed switch
		{
			false => BilledSlipValue,
			_ when BillStatus == ActivityBillStatus.NoCharge => 0.0m,
			_ => HourlyRate * (decimal)Duration.TotalHours,
		};
	}

	static decimal ComputeTotal_Expense(bool Billed, ActivityBillStatus BillStatus, decimal BilledSlipValue, decimal Units, decimal UnitPrice)
	{
		return !Billed switch
		{
			false => BilledSlipValue,
			_ when BillStatus == ActivityBillStatus.NoCharge => 0.0m,
			_ => Units * UnitPrice,
		};
	}

	static decimal ComputeTotal_Fee(bool Billed, ActivityBillStatus BillStatus, decimal BilledSlipValue, decimal RateValue)
	{
		// A flat fee has no quantity, so its unbilled total is the rate value itself.
		return !Billed switch
		{
			false => BilledSlipValue,
			_ when BillStatus == ActivityBillStatus.NoCharge => 0.0m,
			_ => RateValue,
		};
	}
}

internal class ActivityExpenseEntryTemplateAgent : Agent<Name, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }
	public required NameCache Names { protected get; init; }

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(Name Input, QueryExtractorInputContext InputContext)
	{
		var activityCategoryId = $"{Input.Id}";

		// The category id becomes the template id that activities point to through their template
		// reference.
		if (Include_ExpenseActivityTemplate.IsEnabled())
		{
			yield return new Frame<ExpenseActivityTemplatePacket>()
			{
				Original =
				{
					Id = activityCategoryId,
					ReferenceCode = Input.Activity_DisplayNumber(),
					Subject = Input.Activity_Subject(),
					Description = Input.Activity_Description(),
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<Name> GetItemsAsync(CancellationToken Token)
	{
		// Only expense-code names become expense templates. Other name types are filtered out
		// before conversion.
		return Names.SafeValues.Where(x => x.NameType == NameType.ExpenseCode).ToAsyncEnumerable();
	}
}
