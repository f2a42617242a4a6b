/*
 * Turns each LeanLaw time entry read from the time-activity query into a time activity packet. The
 * packet is tied to a matter, an invoice and a user. Any missing source id falls back to
 * Frame.RandomId().
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LeanLaw;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeanLaw.Agents;

internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
	required public Include_TimeActivity Include_TimeActivity
	{
		protected get;
		init;
	}
	required public TimeActivityApiQuery Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		TimeActivityJson Input,
		QueryExtractorInputContext InputContext
	)
	{
		var activity_id = Input.Id ?? Frame.RandomId();
		// When an entry has no invoice, a generated id stands in, and Includes_Invoice below then
		// decides on that id.
		var invoice_id = Input.Invoice?.Id ?? Frame.RandomId();
		var matter_id = Input.Matter?.Id ?? Frame.RandomId();
		var user_id = Input.Account?.Id ?? Frame.RandomId();

		// An entry yields a packet only when Include_TimeActivity accepts its invoice id;
		// otherwise it yields nothing.
		if (Include_TimeActivity.Includes_Invoice(invoice_id))
		{
			var output = new Frame<TimeActivityPacket>()
			{
				Original =
				{
					Id = activity_id,
					Description = Input.Description.Coalesce(),
					Date = Input.Date,
					Duration = TimeSpan.FromHours(Input.BilledHours),
					HourlyRate = Input.Rate?.Amount ?? 0,
					Total = { Override = Input.Cost?.Amount ?? 0 },
					Parent = PolymorphicIds.From(matter_id,  MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = invoice_id },
					User = { Id = user_id },
					Created = { At = Input.Created }
				},
				Source = { Content = Serialize(Input) }
			}.Create();

			yield return output;
		}
	}

	protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync
	(
		CancellationToken Token
	)
	{
		return Cache;
	}
}
