/*
 * Streams cached expense activity templates and emits one template packet per template,
 * translating the legacy cost type into a packet kind.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class ExpenseActivityTemplateAgent : Agent<ExpenseActivityTemplate, Include_ExpenseActivityTemplate> {
	
	public required ExpenseActivityTemplateCache Cache { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityTemplate Input, QueryExtractorInputContext InputContext) {
		// Hard costs become disbursements and soft costs become expenses; any other type maps to
		// Unknown rather than throwing.
		ExpenseActivityPacketKind Kind = Input.Type switch {
			ExpenseActivityType.HardCost  => ExpenseActivityPacketKind.Disbursement,
			ExpenseActivityType.SoftCost  => ExpenseActivityPacketKind.Expense,
			
			_ => ExpenseActivityPacketKind.Unknown,
		};
		
		yield return new ExpenseActivityTemplatePacket() {
			Id            = Input.Id ?? FeedConstants.Guids.Create(),
			Kind          = Kind,
			ReferenceCode = Input.ReferenceCode,
			Description   = Input.Description,
		}.Create();
	}

	protected override IAsyncEnumerable<ExpenseActivityTemplate> GetItemsAsync(CancellationToken Token) => Cache;
}
