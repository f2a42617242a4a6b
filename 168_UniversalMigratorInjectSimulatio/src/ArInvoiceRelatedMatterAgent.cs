/*
 * Checks an invoice-to-matter link by resolving both of its referenced ids in result maps filled
 * by earlier agents, then accepts the frame without creating anything.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class ArInvoiceRelatedMatterAgent : Agent<ArInvoiceRelatedEntityPacket, Include_ArInvoiceRelatedMatter>
{
	public required Map_Id_To_Result<ArInvoicePacket, string> Invoices { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

	protected override Task<string> InjectItemAsync(Frame<ArInvoiceRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		// Lookup results are discarded; if either lookup throws, Accept is never reached.
		StorageAccess.GetOrThrow(Input, Invoices, (x) => x.Final.ArInvoice.Id);
		StorageAccess.GetOrThrow(Input, Matters, (x) => x.Final.RelatedTo.Id);

		return Task.FromResult(Accept(Input));
	}
}
