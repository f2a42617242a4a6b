/*
 * Turns each cached invoice-to-matter link into one related-entity packet: GetItemsAsync streams
 * the cache's values, and ConvertItemAsync emits a single packet per link.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class ArInvoiceRelatedMatterAgent : Agent<ArInvoiceRelatedMatter, Include_ArInvoiceRelatedMatter> {
	
	public required ArInvoiceRelatedMatterCache Cache { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ArInvoiceRelatedMatter Input, QueryExtractorInputContext InputContext) {
		string InvoiceId = $"{Input.InvoiceId}";
		string MatterId  = Input.MatterId;
		
		// The packet id combines the invoice and matter ids, and the matter is referenced
		// polymorphically, tagged with the matter packet table.
		yield return new ArInvoiceRelatedEntityPacket() {
			Id           = Frame.AggregateId(InvoiceId, MatterId),
			ArInvoice    = { Id         = InvoiceId },
			RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
		}.Create();
	}

	protected override IAsyncEnumerable<ArInvoiceRelatedMatter> GetItemsAsync(CancellationToken Token) => Cache.Values.ToAsyncEnumerable();
}
