/*
 * Turns one legacy expense entry into migration packets, streamed as an async sequence. It first
 * builds an expense activity linked to its matter, invoice, template and user, then one custom
 * field value for each legacy flag, tax and other field. Both outputs are gated by include
 * settings keyed on the entry's invoice transaction, and the custom values point back to the
 * activity through its id.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Agents;

/// Converts <see cref="ExpenseEntry"/> into <see cref="ExpenseActivityPacket"/>.
internal class ExpenseActivityAgent : Agent<ExpenseEntry, Include_Any> {
	/// <summary>
	/// Answers, per invoice transaction id, whether expense activities are migrated, and so also
	/// gates the custom field values below.
	/// </summary>
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required Include_ExpenseActivityCustomFieldValue Include_ExpenseActivityCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ExpenseEntry Input, QueryExtractorInputContext InputContext) {

		// Computed up front because the activity uses it as its id, and each custom field value
		// uses it as parent and id prefix.
		var expenseActivityId = GetExpenseActivityId(Input.Id);
		var cfiTable = MigrationDbContextTables.ExpenseActivityPacket;

		var transactionId = GetTransactionId(Input.TransactionId);
		var billActivityEnabled = Include_ExpenseActivity.Includes_Invoice(transactionId);

		if (billActivityEnabled) {

			// The matter is the only parent candidate, so the parent is the matter id when valid
			// and blank otherwise.
			var (parentId, parentTable) = PolymorphicIds.FirstValidOrBlank([
				(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
			]);

			// Billable only when the entry is both billable and reimbursable; for example billable
			// true with reimbursable false gives false.
			var isBillable = true;
			if (!Input.IsBillable || !Input.IsReimbursable) isBillable = false;

			var pk = new Frame<ExpenseActivityPacket>() {
				Original = {
					Id = expenseActivityId,
					Description = Input.Description,
					Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
					IsBillable = isBillable,
					Total = { Override = Input.TotalOverride },
					Unit = { Rate = Input.UnitPrice, Count = Input.Units },
					Parent = PolymorphicIds.From(parentId, parentTable),
					ArInvoice = { Id = transactionId },
					ExpenseActivityTemplate = { Id = GetExpenseActivityTemplateId(Input.TemplateId) },
					User = { Id = GetUserId(Input.EmployeeId) },
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
				}
			}.WithMeta(Input, TargetTimeZone).Create();

			yield return pk;

		}

		// Repeats the invoice test from the activity branch and additionally requires the custom
		// field value include to be enabled.
		if (Include_ExpenseActivityCustomFieldValue.IsEnabled() && Include_ExpenseActivity.Includes_Invoice(transactionId)) {
			// Nine fixed legacy fields, each paired with its definition default and its value
			// converted to a string.
			var cfis = new (CustomFieldDefinitionDefault custom, string value)[] {
				(Legacy.CustomFieldDefinitionDefaults.Custom_Expense_Flag1, CustomFieldValuePacket.StringValue(Input.Custom_Expense_Flag1)),
				(Legacy.CustomFieldDefinitionDefaults.Custom_Expense_Flag2, CustomFieldValuePacket.StringValue(Input.Custom_Expense_Flag2)),
				(Legacy.CustomFieldDefinitionDefaults.Custom_Expense_Flag3, CustomFieldValuePacket.StringValue(Input.Custom_Expense_Flag3)),

				(Legacy.CustomFieldDefinitionDefaults.Custom_Expense_Tax1, CustomFieldValuePacket.StringValue(Input.Custom_Expense_Tax1)),
				(Legacy.CustomFieldDefinitionDefaults.Custom_Expense_Tax2, CustomFieldValuePacket.StringValue(Input.Custom_Expense_Tax2)),
				(Legacy.CustomFieldDefinitionDefaults.Custom_Expense_Tax3, CustomFieldValuePacket.StringValue(Input.Custom_Expense_Tax3)),

				(Legacy.CustomFieldDefinitionDefaults.Custom_Expense_Other1, CustomFieldValuePacket.StringValue(Input.Custom_Expense_Other1)),
				(Legacy.CustomFieldDefinitionDefaults.Custom_Expense_Other2, CustomFieldValuePacket.StringValue(Input.Custom_Expense_Other2)),
				(Legacy.CustomFieldDefinitionDefaults.Custom_Expense_Other3, CustomFieldValuePacket.StringValue(Input.Custom_Expense_Other3)),
			};

			foreach (var (custom, value) in cfis) {
				var cfiId = GetCustomFieldDefinitionId(custom.Table, custom.Field);
				// Prefixing the activity id with the definition id gives each of the nine values
				// for one expense its own id.
				var id = Frame.PrefixId(cfiId, expenseActivityId);
				var pk = new Frame<CustomFieldValuePacket> {
					Original = {
						Id = id,
						Value = value,
						Parent = PolymorphicIds.From(expenseActivityId, cfiTable),
						CustomFieldDefinition = { Id = cfiId },
					}
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
				yield return pk;
			}
		}
	}
}
