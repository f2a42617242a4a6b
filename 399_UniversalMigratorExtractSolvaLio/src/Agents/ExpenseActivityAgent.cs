/*
 * Converts each legacy expense activity row into at most one expense activity packet, and only
 * when the invoice include filter accepts the row's invoice id. Rows whose invoice is filtered out
 * yield nothing, so the async stream for a row is either empty or holds one created frame.
 */
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Storage;
using static System.DateOnlyExtensions;

namespace UniversalMigrator.Extract.SolvaLio.Agents;

class ExpenseActivityAgent : Agent<ExpenseActivity, Include_Any>
{
	/// <summary>
	/// Consulted once per row; being required, the agent cannot be built without it.
	/// </summary>
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivity Input, QueryExtractorInputContext InputContext)
    {
        // The filter is keyed on the invoice, not the activity, so expenses tied to an excluded
        // invoice are dropped with it.
        if (Include_ExpenseActivity.Includes_Invoice(Input.InvoiceId))
        {
            // Total is taken as an override from the source rather than worked out from rate times
            // count. Count is fixed at one, so the rate reads as a single item's price. Parent
            // points at the matter through a polymorphic id naming the matter packet table.
            Frame<ExpenseActivityPacket> Output = new()
            {
                Original =
                {
                    Id = Input.Id,
                    Description = Input.Description,
                    Date = Input.Date.ToDateTime(),
                    Total = { Override = Input.Total },
                    Unit =
                    {
                        Rate = Input.Rate,
                        Count = decimal.One
                    },
                    Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = Input.InvoiceId },
                    ExpenseActivityTemplate = { Id = Input.ExpenseActivityTemplateId },
                    User = { Id = Input.UserId },
                    Created = { At = Input.Created_At },
                },
			};

            // The created packet is what the caller receives from the stream.
            yield return Output.Create();
		}
	}
}
