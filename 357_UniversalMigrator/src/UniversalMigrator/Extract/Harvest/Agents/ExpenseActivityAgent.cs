/*
 * Converts cached expense activities into expense activity frames, at most one per activity, and
 * only when the include switch accepts the activity's invoice id. The invoice cache decides
 * whether that id is kept, and the expense category cache supplies the unit label. GetItemsAsync
 * serves the activity cache as the item stream.
 */
namespace UniversalMigrator.Extract.Harvest.Agents;

internal class ExpenseActivityAgent
	: Agent<ExpenseActivityJson, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

	public required JsonCache<ExpenseActivityJson> Cache { protected get; init; }

	public required JsonCache<InvoiceJson> Invoices { protected get; init; }

	public required JsonCache<ExpenseCategoryJson> Categories { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input, QueryExtractorInputContext InputContext)
	{
		// Draft invoices count as no invoice. An activity on invoice 42 in Draft state gets
		// NeverEmptyOptions.DefaultValue instead of "42", and both the include filter and the
		// ArInvoice link then use that value.
		var InvoceId = $"{Input.Invoice?.Id}";
		if (Invoices.ById.TryGetValue(Input.Invoice?.Id) is { } Invoice) {
			if (Invoice.State == InvoiceJsonState.Draft) {
				InvoceId = NeverEmptyOptions.DefaultValue;
			}
		}
		var Id = $"{Input.Id}";

		// Select all activities relating to a certain invoice.
		if (Include_ExpenseActivity.Includes_Invoice(InvoceId)) {
			// Map expense category.
			var ExpenseCategoryLabel = Categories.ById.TryGetValue(Input.Expense_Category?.Id)?.Unit_Name ?? NeverEmptyOptions.DefaultValue;

			// The unit rate is derived, so a total cost of 30 over 3 units gives a rate of 10.
			// Date falls back to the creation time when no spent date is set.
			yield return new Frame<ExpenseActivityPacket>() {
				Original = {
					Status = ActiveStatus(Input),
					Id = Id,
					Description = Input.Notes.Coalesce(),
					Date = Input.Spent_Date ?? Input.Created_At,
					IsBillable = Input.Billable,
					Total = { Override = Input.Total_Cost },
					Unit = {
						Kind = ExpenseCategoryLabel,
						Rate = Input.Total_Cost / Input.Units,
						Count = Input.Units,
					},
					Parent = PolymorphicIds.From($"{Input.Project?.Id}", MigrationDbContextTables.MatterPacket),
					ArInvoice = {
						Id = InvoceId,
					},
					User = {
						Id = $"{Input.User?.Id}",
					},
					Created = { At = Input.Created_At },
					Updated = { At = Input.Updated_At },
				},
				Source = {
					Content = Serialize(Input),
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
