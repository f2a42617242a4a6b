/*
 * Converts rows from the time-entry CSV into time-activity packets. GetItemsAsync streams rows
 * straight from the injected query. ConvertItemAsync yields at most one packet per row, and none
 * when Include_TimeActivity rejects the row's invoice. Each packet links to its matter, invoice,
 * activity template and user by id, and keeps the serialized row as its source.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.EBillity.Agents;


class TimeActivityAgent
	: Agent<TimeActivityCsv, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }

	public required TimeActivityCsvQuery Cache { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityCsv Input, QueryExtractorInputContext InputContext)
	{
		var TimeActivityId = $"{Input.TimeEntry_Id}";
		// The filter gets the invoice id after ZeroIsNull, the same value used for the packet's
		// ArInvoice id.
		if (Include_TimeActivity.Includes_Invoice(Input.Invoice_Id.ZeroIsNull()))
		{
			var MatterId = Input.Project_Id.ZeroIsNull();
			var InvoiceId = Input.Invoice_Id.ZeroIsNull();
			var UserId = Input.User_Id.ZeroIsNull();
			var ActivityId = Input.Activity_Id.ZeroIsNull();
			// Duration comes from the override hour and minute fields when the entry is flagged as
			// overridden, else from the total ones; missing parts count as zero, so 1 hour and 30
			// minutes gives 1.5 hours.
			var TotalDuration = TimeSpans.Zero
				+ TimeSpan.FromHours((Input.IsOverrideTotalTime ? Input.OverrideTotalHour : Input.TotalHour) ?? 0)
				+ TimeSpan.FromMinutes((Input.IsOverrideTotalTime ? Input.OverrideTotalMinute : Input.TotalMinute) ?? 0);
			// The rate uses the same override pattern as the duration, keyed on IsOverrideRate.
			// Total multiplies the decimal hours by it, so 1.5 hours at a rate of 200 gives 300.
			var HourlyRate = Input.IsOverrideRate ? Input.OverrideRate : Input.Rate;
			var Total = (decimal)TotalDuration.TotalHours * HourlyRate;

			// Ids are built by string interpolation, so if ZeroIsNull yields null the id is an
			// empty string. The parent is tied to the matter table.
			var TimeActivity = new Frame<TimeActivityPacket>
			{
				Original =
				{
					Id = TimeActivityId,
					Description = Input.InvoiceDescription.Coalesce(),
					Date = Input.TimeEntryDate,
					Duration = TotalDuration,
					HourlyRate = HourlyRate,
					IsBillable = Input.IsBillable,
					Total = { Override = Total },

					Parent = PolymorphicIds.From($"{MatterId}", MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = $"{InvoiceId}" },
					TimeActivityTemplate = { Id = $"{ActivityId}" },
					User = { Id = $"{UserId}" },

					Created = { At = Input.InsertedDate },
					Updated = { At = Input.UpdatedDate },
				},

				Source = { Content = Serialize(Input) },
			}.Create();


			yield return TimeActivity;
		}
	}

	protected override IAsyncEnumerable<TimeActivityCsv> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
