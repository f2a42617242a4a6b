/*
 * Turns each expense activity record from the expense cache into an expense packet frame. The
 * frame links the expense to its invoice, expense type, staff user, creator and parent through ids
 * read from the record's relationships. The invoice id decides whether the record is emitted at
 * all.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required ExpenseActivityApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetId(Input);

		var ParentId = GetId(Input.Relationships?.Contactable);

		var UserId = GetId(Input.Relationships?.Staff);
		var ExpenseTypeId = GetId(Input.Relationships?.Expense_Type);
		var ArInvoiceId = GetId(Input.Relationships?.Invoice);
		var CreatedByUserId = GetId(Input.Relationships?.Created_By);

		var Description = Input.Attributes?.Description ?? string.Empty;

		// Whether an expense is kept follows the include's rule for its invoice id, so an expense
		// can be dropped even when the record itself is complete.
		if (this.Include_ExpenseActivity.Includes_Invoice(ArInvoiceId))
		{
			// Cost arrives in cents and is divided by 100.0M into a decimal, so 1250 becomes 12.50
			// and a missing cost gives 0. The contactable parent is always typed as a matter.
			yield return new Frame<ExpenseActivityPacket>
			{
				Original =
				{
					Id = Id,
					Description = Description,
					Date = Input.Attributes?.Expensed_At?.WithOffset(),
					Total = { Override = (Input.Attributes?.Cost_Cents ?? 0) / 100.0M },
					Parent = PolymorphicIds.From(ParentId!, MigrationDbContextTables.MatterPacket),

					ArInvoice =
					{
						Id = ArInvoiceId
					},

					ExpenseActivityTemplate =
					{
						Id = ExpenseTypeId
					},

					User =
					{
						Id = UserId
					},

					Created =
					{
						By = CreatedByUserId.FromUser()
					},
				},

				Source =
				{
					Content = Serialize(Input),
					View_Url = this.GetViewUri(Input),
				}
			}
			.WithMeta(Input)

			.Create();
		}
	}

	protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token)
	{
		return this.Cache;
	}
}
