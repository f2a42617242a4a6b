/*
 * Turns each matter expense record from the cached FirmCentral query into one expense activity
 * packet, or into nothing when the invoice filter rejects its bill. GetItemsAsync hands the cache
 * to the Agent base, and each record then goes through ConvertItemAsync. Every id is passed
 * through SafeFirmCentralId, with an empty string standing in for null. The matter becomes a
 * polymorphic parent, and the raw record is serialized into the packet's source.
 */
#nullable enable

namespace UniversalMigrator.Extract.FirmCentral.Agents;

using Connectivity.FirmCentral.Expenses.MatterExpenses;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.FirmCentral.Legacy.FirmCentralHelpers;

internal class ExpenseActivityAgent : Agent<MatterExpenseJson, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

	public required ExpenseActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterExpenseJson Input, QueryExtractorInputContext InputContext)
	{
		// Missing amounts become zero. The total is stored as an override, so it is not derived
		// from rate times count.
		decimal Subtotal = Input.Total ?? 0.00m;
		decimal Quantity = Input.Quantity ?? 0.00m;
		decimal Rate = Input.Rate ?? 0.00m;
		// Blank values are dropped before Coalesce, and the external narrative is listed ahead of
		// the activity description.
		IEnumerable<string> DescriptionCandidates = new[] { Input.ExternalNarrative, Input.ActivityDescription }.WhereIsNotBlank();
		string Description = DescriptionCandidates.Coalesce();
		// The ?? operator binds tighter than ?:, so a null IsBilled counts as unbilled and leaves
		// BillId empty.
		string BillId = Input.IsBilled ?? false ? Legacy.FirmCentralHelpers.SafeFirmCentralId(Input.BillId ?? "") : "";

		// Unbilled expenses reach this filter with an empty bill id.
		if (!Include_ExpenseActivity.Includes_Invoice(BillId))
		{
			yield break;
		}

		Frame<ExpenseActivityPacket> Expense = new()
		{
			Original =
			{
				Id = Legacy.FirmCentralHelpers.SafeFirmCentralId(Input.Id ?? ""),
				Description = Description,
				Date = Input.Date,
				IsBillable = Input.IsBillable ?? false,
				Total = { Override = Subtotal },
				Unit =
				{
					Rate = Rate,
					Count = Quantity,
				},
				Parent = PolymorphicIds.From(Legacy.FirmCentralHelpers.SafeFirmCentralId(Input.MatterId ?? ""), MigrationDbContextTables.MatterPacket),
				ArInvoice = { Id = BillId },
				ExpenseActivityTemplate = { Id = Legacy.FirmCentralHelpers.SafeFirmCentralId(Input.ActivityId ?? "") },
				User = { Id = Legacy.FirmCentralHelpers.SafeFirmCentralId(Input.UserId ?? "") },
			},
		};

		Expense.Source.Content = Serialize(Input);

		yield return Expense.Create();
	}

	protected override IAsyncEnumerable<MatterExpenseJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
