/*
 * Converts each legacy expense activity into a storage expense activity packet, but only when the
 * expense activity include admits its invoice id; otherwise nothing is yielded for that item. The
 * packet takes its parent from the matter or contact, joins description and comments, and takes
 * its date from the legacy dates in a fixed priority. The amount is priced as a single item at
 * that rate.
 */
using U = UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class ExpenseActivityAgent : Agent<Legacy.ExpenseActivity, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.ExpenseActivity Input, QueryExtractorInputContext InputContext)
	{
		var ExpenseActivityId = GetExpenseEntryId(Input.Id);

		if (Include_ExpenseActivity.Includes_Invoice(Input.Invoice_Id))
		{
			// ParentId picks the matter if valid, else the contact, and the packet below uses it as
			// parent.
			var ParentId = U.PolymorphicIds.FirstValidOrBlank([
				(Input.Matter_Id.ToString(), U.MigrationDbContextTables.MatterPacket),
				(Input.Contact_Id.ToString(), U.MigrationDbContextTables.ContactPacket)
			]);

			// Distinct keeps only one copy when comments repeat the description exactly, and blank
			// parts are dropped before the rest are joined line by line.
			var Description = new[] { Input.Description, Input.Comments }.Distinct().WhereIsNotBlank().JoinLine();

			// Array order sets priority: check date, then bill date, then date; when all three are
			// null, Date is null.
			var Date = ((DateTime?[]) [Input.CheckDate, Input.BillDate, Input.Date]).WhereIsNotNull().FirstOrDefault();

			// A missing amount becomes 0 for both the total override and the unit rate, and with a
			// count of 1 the rate times the count equals the total.
			var Result = new U.Frame<U.ExpenseActivityPacket?>
			{
				Original = new()
				{
					Id = ExpenseActivityId,

					Description = Description,
					Date = Date.WithTimeZone(TargetTimeZone.Value),
					IsBillable = Input.IsBillable,

					Total =
					{
						Override = Input.Amount ?? 0,
					},

					Unit =
					{
						Kind = U.BillingUnitKind.Item,
						Rate = Input.Amount ?? 0,
						Count = 1m
					},

					Parent =
					{
						Type = ParentId.Type,
						Id = ParentId.Id,
					},

					ArInvoice =
					{
						Id = Input.Invoice_Id
					},

					ExpenseActivityTemplate =
					{
						Id = GetExpenseActivityTemplateId(Input.Category_Id),
					}
				},
			}.WithMeta(Input, TargetTimeZone);

			yield return U.FrameExtensions.Create(Result);
		}
	}
}
