/*
 * Turns one legacy expense entry template into an expense activity template packet when the
 * template include is enabled, and yields nothing otherwise.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Agents;

/// Converts <see cref="ExpenseEntryTemplate"/> into <see cref="ExpenseActivityTemplatePacket"/>.
internal class ExpenseActivityTemplateAgent : Agent<ExpenseEntryTemplate, Include_Any> {
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ExpenseEntryTemplate Input, QueryExtractorInputContext InputContext) {

		var expenseActivityTemplateId = GetExpenseActivityTemplateId(Input.Id);

		if (Include_ExpenseActivityTemplate.IsEnabled()) {
			// Inactive legacy templates are still migrated, but as archived.
			var status = Input.IsInactive ? PacketStatus.Archived : PacketStatus.Active;

			// The reference code and its sub-code are joined into one reference string by the
			// matter display-number helper.
			var referenceCode = MatterPacket.Create_DisplayNumber(Input.ReferenceCode, Input.ReferenceCodeSub);

			// Of the pricing data, only the amount is carried over, as the unit rate.
			var pk = new Frame<ExpenseActivityTemplatePacket> {
				Original = {
					Status = status,
					Id = expenseActivityTemplateId,
					ReferenceCode = referenceCode,
					Subject = Input.Subject,
					Unit = { Rate = Input.Amount }
				}
			}.WithMeta(Input, TargetTimeZone).Create();
			yield return pk;
		}
	}
}
