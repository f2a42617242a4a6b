/*
 * Converts one legacy time entry into a single time activity frame, but only when
 * Include_TimeActivity.Includes_Invoice accepts the entry's invoice reference code. That code
 * comes from the first match in InvoiceCache.ByIds, or else from the entry's own invoice id
 * formatted as text.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks.Sources;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

class TimeEntryAgent : Agent<TimeEntry, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required InvoiceCache InvoiceCache { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntry Input, QueryExtractorInputContext InputContext)
	{
		string id = $"{Input.Id}";
		bool isBillable = true;
		string? arInvoiceRefCode = $"{Input.InvoiceId}";
		// A null InvoiceId is looked up under its default value.
		var invoice = InvoiceCache.ByIds[Input.InvoiceId.GetValueOrDefault()].FirstOrDefault();
		if (invoice is not null)
		{
			arInvoiceRefCode = invoice.ReferenceCode;
		}
		// For example, a write-off entry with a nonzero Amount still yields a frame, but with
		// IsBillable false.
		if (Input.IsReversed || Input.IsWriteOff)
		{
			isBillable = false;
		}
		if (Include_TimeActivity.Includes_Invoice(arInvoiceRefCode))
		{
			// When MatterId is null, the parent falls back to GlobalIdentifierLibrary.NAN_Matter,
			// so every frame has a matter parent.
			yield return new Frame<TimeActivityPacket>
			{
				Original =
				{
					Id = id,
					DisplayOrder = Input.DisplayOrder,
					Description = Input.Description,
					Date = Input.TransDate,
					Duration = Input.Minutes,
					HourlyRate = Input.HourlyRate,
					IsBillable = isBillable,
					Total = { Override = Input.Amount },
					Parent = PolymorphicIds.From(Input.MatterId ?? GlobalIdentifierLibrary.NAN_Matter, MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = arInvoiceRefCode },
					TimeActivityTemplate = { Id = Input.TimeEntryTemplateId },
					User = { Id = Input.UserId },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
				},
			}.Create();
		}
	}
}
