/*
 * Turns each expense activity item from the injected query into one expense activity packet, but
 * only while the expense activity include switch is on. The packet's total is unit price times
 * quantity, and its parent is the matter identified by the linked action id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using CYNOVIA.FenviRex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required ExpenseActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input, QueryExtractorInputContext InputContext)
	{
		var IdValue = $"{Input.Id}";
		// A missing Links block or action makes the interpolation produce an empty string, not
		// null. The same holds for the user id below.
		var ForeignKeyAction = $"{Input.Links?.Action}";
		var ForeignKeyMatterTable = MigrationDbContextTables.MatterPacket;

		if (Include_ExpenseActivity.IsEnabled())
		{
			// For example, a unit price of 12.50 and a quantity of 4 give 50. That product is
			// stored as an override on the total.
			var TotalPrice = Input.UnitPrice * Input.Quantity;
			var UserId = $"{Input.Links?.EnteredByParticipant}";

			// The parent is always resolved against the matter table, and the invoice reference is
			// set to UnknownId.
			yield return new Frame<ExpenseActivityPacket>
			{
				Original =
				{
					Id = IdValue,
					Description = Input.Description ?? string.Empty,
					Date = Input.Date,
					Total = { Override = TotalPrice },
					Parent = PolymorphicIds.From(ForeignKeyAction, ForeignKeyMatterTable),
					ArInvoice = { Id = UnknownId },
					User = { Id = UserId },
					Created = { At = Input.CreatedTimestamp },
					Updated = { At = Input.ModifiedTimestamp }
				},
				Source = { Content = Serialize(Input) }
			}.CreateIfValid();
		}
	}
	protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
