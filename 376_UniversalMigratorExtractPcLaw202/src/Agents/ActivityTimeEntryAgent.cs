/*
 * Converts a time entry into one time-activity packet when the time-activity option includes the
 * entry's invoice, and yields nothing otherwise. The packet links to its matter, invoice, activity
 * template and user by string ids built from the entry's numeric keys.
 */
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal class ActivityTimeEntryAgent : Agent<ActivityTimeEntry, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTimeEntry Input, QueryExtractorInputContext InputContext)
	{
		string id = $"{Input.Id}";
		if (Include_TimeActivity.Includes_Invoice(Input.InvoiceId))
		{
			Frame<TimeActivityPacket> Output = new();
			Output.Original.Status = GetPacketStatus(Input.Status);
			Output.Original.Id = id;
			// A null description falls back to the default activity text.
			Output.Original.Description = Input.Description ?? LegacyResources.UI.DefaultActivityDescription;
			Output.Original.Date = Input.Date.WithTimeZone(TargetTimeZone.Value);
			Output.Original.Duration = Input.Duration;
			Output.Original.HourlyRate = Input.HourlyRate;
			Output.Original.Total.Override = Input.Amount;
			// The parent is a polymorphic reference resolved against the matter packet table.
			Output.Original.Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket);
			Output.Original.ArInvoice.Id = $"{Input.InvoiceId}";
			Output.Original.TimeActivityTemplate.Id = $"{Input.ActivityCodeId}";
			Output.Original.User.Id = $"{Input.UserId}";

			yield return Output.Create();
		}
	}
}
