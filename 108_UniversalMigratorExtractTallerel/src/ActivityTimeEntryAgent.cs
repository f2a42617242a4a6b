/*
 * Reads time entries from the injected query and keeps only those whose invoice id passes the
 * invoice filter. For each kept entry it yields one time activity frame, parented to its project
 * as a matter, with the hours turned into a duration.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Turns each time entry of the projects into a time activity on its matter.
/// </summary>
internal class ActivityTimeEntryAgent : Agent<TimeEntryJson, Include_TimeActivity>
{
	public required TimeActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntryJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		var InvoiceId = $"{Input.InvoiceId}";

		if (Options.Includes_Invoice(InvoiceId))
		{
			// Hours become a TimeSpan, so 1.5 gives 1 hour 30 minutes. The hourly rate falls back
			// from the entry's rate to its default rate to 0.
			yield return new Frame<TimeActivityPacket>
			{
				Original =
				{
					Id = $"{Input.Id}",
					Parent = PolymorphicIds.From($"{Input.ProjectId}", MigrationDbContextTables.MatterPacket),
					User = { Id = $"{Input.User?.Id}" },
					ArInvoice = { Id = InvoiceId },
					Description = Input.Description.Coalesce(),
					IsBillable = Input.IsBillable,
					Date = Input.Date,
					Duration = TimeSpan.FromHours(Input.Hours),
					HourlyRate = Input.Rate ?? Input.DefaultRate ?? 0,
					Created = { At = Input.CreateDate },
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<TimeEntryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
