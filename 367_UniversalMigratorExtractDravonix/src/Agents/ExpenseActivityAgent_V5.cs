/*
 * Converts an expense activity row into an expense activity packet and activity-tag links. The
 * packet is emitted only when the expense activity option includes the row's invoice id. The tag
 * links depend only on their own flag, so either output can appear without the other.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

internal class ExpenseActivityAgent_V5 : Agent<ExpenseActivity_V5, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

	public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivity_V5 Input, QueryExtractorInputContext InputContext)
	{
		var InputId = $"{Input.Id}";
		var ParentTable = MigrationDbContextTables.ExpenseActivityPacket;

		if (Include_ExpenseActivity.Includes_Invoice(Input.InvoiceId))
		{
			yield return new Frame<ExpenseActivityPacket>
			{
				Original = {
					Id = InputId,
					Description = Input.Description,
					Date = Input.Date,
					Total = {
						Override = Input.Amount_Bill,
					},
					Unit = {
						Rate = Input.Amount_Bill,
						Count = decimal.One,
					},
					Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = $"{Input.InvoiceId}" },
					User = { Id = $"{Input.UserId}" },
				},
			}.CreateIfValid();
		}

		if (FlagOptions.IsEnabled(Include_ActivityTagRelatedExpenseActivity))
		{
			// Blank codes are dropped and duplicates removed, so equal phase and task codes
			// produce one link, and two blank codes produce none.
			var RelatedTags = new[]
			{
				Input.Code_Phase,
				Input.Code_Task,
			}
			.WhereIsNotBlank()
			.Distinct()
			.ToList();
			foreach (var RelatedTag in RelatedTags)
			{
				yield return new Frame<ActivityTagRelatedEntityPacket>
				{
					Original = {
						Id = Frame.AggregateId(ParentTable, InputId, RelatedTag),
						ActivityTag = { Id = RelatedTag },
						RelatedTo = PolymorphicIds.From(InputId, ParentTable),
					},
				}.Create();
			}
		}
	}
}
