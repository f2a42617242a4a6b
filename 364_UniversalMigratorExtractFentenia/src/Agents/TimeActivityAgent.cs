/*
 * Converts one legacy time activity into a single time-activity frame, but only when the include
 * option accepts its invoice id. It reads two caches: invoices, to drop links to draft invoices,
 * and templates, to fill in a blank description.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class TimeActivityAgent : Agent<TimeActivity, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required InvoiceCache Invoices { protected get; init; }
	public required TimeActivityTemplateCache Templates { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivity Input, QueryExtractorInputContext InputContext)
	{
		var TimeActivityId = $"{Input.Id}";
		var ArInvoiceId = $"{Input.InvoiceId}";

		if (Include_TimeActivity.Includes_Invoice(ArInvoiceId))
		{
			var Invoice = Invoices.ById.TryGetValue(Input.InvoiceId);

			if (Invoice is not null && Invoice.IsDraft)
			{
				// A time entry on a draft invoice is still emitted, but with no invoice link.
				ArInvoiceId = null!;
			}

			decimal HourlyRate = 0;

			// A zero or negative duration would break the division, so the rate stays 0. For
			// example, 300 over 2.5 hours gives 120.
			if (Input.Duration.TotalHours > 0)
			{
				HourlyRate = Input.TotalAmount / (decimal)Input.Duration.TotalHours;
			}


			var Description = Input.Description;

			// If the template is missing from the cache, the description stays blank.
			if (Description.IsBlank())
			{
				var Template = Templates.ById.TryGetValue(Input.TimeActivityTemplateId);

				if (Template is not null)
				{
					Description = Template.DisplayName;
				}
			}

			// Total.Override carries the source amount as given, not the rate times the duration.
			yield return new Frame<TimeActivityPacket>
			{
				Original =
				{
					Id = TimeActivityId,

					Description = Description,
					Date = Input.DisplayDate.WithTimeZone(TargetTimeZone.Value),
					Duration = Input.Duration,
					HourlyRate = HourlyRate,

					Total =
					{
						Override = Input.TotalAmount,
					},

					Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = ArInvoiceId },
					TimeActivityTemplate = { Id = $"{Input.TimeActivityTemplateId}" },
					User = { Id = $"{Input.UserId}" },
				},
			}.WithMeta(TargetTimeZone, Input).Create();
		}
	}
}
