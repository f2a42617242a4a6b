/*
 * Turns each legacy invoice into at most two packets, each emitted only when its include switch is
 * enabled. The first is a receivable invoice with the legacy number, the issue date in the target
 * time zone, the total, the outstanding balance and the serialized source row. The second links
 * that invoice to the matter that MatterCache finds for the invoice's matter reference.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents;

using Legacy = UniversalMigrator.Extract.Winvantage.Legacy;

/// <summary>
/// Emits one receivable invoice per legacy invoice, keyed by its matter reference and number, and
/// its link to the matter that the reference names.
/// </summary>
class InvoiceAgent : Agent<Legacy.Invoice, Include_Any>
{
	public required Include_ArInvoice Include_ArInvoice { protected get; init; }
	public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
	public required Legacy.MatterCache_ByReferenceCode MatterCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Invoice Input, QueryExtractorInputContext InputContext)
	{
		// One aggregate id, built from the legacy id and date, serves both packets. So the link's
		// ArInvoice.Id always equals the invoice's own id, even when only the link switch is
		// enabled.
		string Id = Frame.AggregateId(Input.Id.Id, Input.Id.Date);

		if (Include_ArInvoice.IsEnabled() == true)
		{
			Frame<ArInvoicePacket> Invoice = new();

			Invoice.Original.Id						= Id;
			Invoice.Original.ReferenceCode			= Input.InvoiceNumber;
			Invoice.Original.Issued.At				= Input.InvoiceDate.WithTimeZone(TargetTimeZone.Value);
			Invoice.Original.Total.Override			= Input.InvoiceAmount;
			Invoice.Original.Outstanding.Override	= Input.OutstandingBalance;
			Invoice.Source.Content					= SerializeToString(Input);

			yield return Invoice.Create();
		}

		if (Include_ArInvoiceRelatedMatter.IsEnabled() == true)
		{
			Frame<ArInvoiceRelatedEntityPacket> Related = new();

			Related.Original.Id				= Id;
			Related.Original.ArInvoice.Id	= Id;
			Related.Original.RelatedTo		= PolymorphicIds.From(GetMatterIdByReferenceCode(Input.Matter_Id, MatterCache), MigrationDbContextTables.MatterPacket);

			yield return Related.Create();
		}
	}
}
