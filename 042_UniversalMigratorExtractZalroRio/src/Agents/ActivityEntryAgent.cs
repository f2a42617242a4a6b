/*
 * Turns each legacy activity entry into a time activity packet or an expense activity packet.
 * Template and unit caches supply the unit label, rate multiplier and unit type. An invoice lookup
 * keyed by entry id can replace the entry's own figures. The unit type picks the packet kind, and
 * that kind's include filter must also accept the invoice id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.ZalroRio.Agents;



internal class ActivityEntryAgent :
	Agent<Legacy.ActivityEntry, Include_Any>
{

	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required ActivityTimeToInvoice_ByTimeEntryId Invoices { protected get; init; }
	public required ActivityTemplateCache ActivityTemplates { protected get; init; }
	public required TimeEntryUnitCache Units { protected get; init; }


	protected async override IAsyncEnumerable<object> ConvertItemAsync(Legacy.ActivityEntry Input, QueryExtractorInputContext InputContext)
	{
		string EntryId = $"{Input.Id}";


		// Keeps the legacy unspecified marker unless an invoice row or the invoiced flag below
		// replaces it.
		string? InvoiceId = LegacyStrings.Unspecified();
		decimal Amount = default;
		TimeSpan DurAmt = default;
		decimal Rate = default;


		var Template = ActivityTemplates.ById.TryGetValue(Input.TemplateId, null);

		// The template's unit is the expense unit label only when no unit row matches Unit_Id.
		var MinChargeInterval = Template?.Unit ?? LegacyStrings.Unspecified();
		long MinChargeIncrement = 1;
		string TimeUnitName = MinChargeInterval;
		UnitValue TimeUnit = UnitValue.Unknown;

		// With no matching unit row, the multiplier stays 1 and the type stays Unknown, which
		// counts as not time-based.
		if (Units.ById.TryGetValue(Input.Unit_Id, null) is TimeEntryUnit Unit)
		{
			MinChargeIncrement = Unit.RateMultiplier;
			TimeUnit = Unit.UnitType;
			TimeUnitName = GetLanguageValue(Unit.Subjects);
		}

		bool TimeBased = TimeUnit == UnitValue.Minute
						||
						TimeUnit == UnitValue.SixMinutes;

		Amount = Input.Amount ?? Amount;
		DurAmt = Input.Duration ?? DurAmt;
		Rate = Input.Rate ?? Rate;


		// Only the first invoice row for the entry is used, and its duration, rate and amount
		// override the entry's values.
		if (Invoices.ByIds[Input.Id].FirstOrDefault() is ActivityTimeToInvoice Inv)
		{
			InvoiceId = $"{Inv.InvoiceId}";
			DurAmt = Inv.Duration;
			Rate = Inv.Rate;
			Amount = Inv.Amount;
		}


		// An entry flagged as invoiced but with no invoice id found gets the non-billable invoice
		// marker.
		if (Input.IsInvoiced && InvoiceId.IsBlank())
		{
			InvoiceId = LegacyStrings.NonBillableInvoice();
		}

		// TimeBased and its negation make the two branches exclusive, so each entry yields at most
		// one packet. HourlyRate is the unit rate times the multiplier: rate 2.5 with multiplier 6
		// gives 15.
		if (Include_TimeActivity.Includes_Invoice(InvoiceId) && TimeBased)
		{
			yield return new Frame<TimeActivityPacket>
				{
					Original =
						{
							Id = EntryId,
							Description = Input.Description,
							Date = Input.Date,
							Duration = DurAmt,
							HourlyRate = Rate * MinChargeIncrement,
							IsBillable = !Input.Non_Billable,
							Total = { Override = Amount },
							Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
							ArInvoice = { Id = InvoiceId },
							TimeActivityTemplate = { Id = $"{Input.TemplateId}" },
							User = { Id = $"{Input.UserId}" },
						}
				}
				.CreateIfValid();
		}

		if (Include_ExpenseActivity.Includes_Invoice(InvoiceId) && !TimeBased)
		{
			yield return new Frame<ExpenseActivityPacket>
				{
					Original =
						{
							Id = EntryId,
							Description = Input.Description,
							Date = Input.Date,
							IsBillable = !Input.Non_Billable,
							Total = { Override = Amount },
							Unit =
								{
									Kind = TimeUnitName,
									Rate = Rate,
									Count = Input.Units,
								},
							Parent =
								{
									Type = MigrationDbContextTables.MatterPacket,
									Id = $"{Input.MatterId}"
								},
							ArInvoice = { Id = InvoiceId },
							ExpenseActivityTemplate = { Id = $"{Input.TemplateId}" },
							User = { Id = $"{Input.UserId}" },
						}
				}
				.CreateIfValid();
		}
	}


}
