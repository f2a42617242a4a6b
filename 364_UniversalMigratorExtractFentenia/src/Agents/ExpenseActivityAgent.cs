/*
 * Turns each extracted expense activity into one expense-activity packet frame, but only when the
 * include filter accepts the activity's invoice id. Before building the frame it looks up the
 * invoice cache to send draft invoices to a shared draft id, and the template cache to fill in a
 * missing description. The quantity is folded into a single unit priced per item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents
{
    internal class ExpenseActivityAgent : Agent<ExpenseActivity, Include_Any>
    {   
        public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

        public required InvoiceCache Invoices { protected get; init; }
        public required ExpenseActivityTemplateCache Templates { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivity Input, QueryExtractorInputContext InputContext)
        {   
            string id = $"{Input.Id}";
            string invoiceId = $"{Input.InvoiceId}";

            // If the filter rejects the invoice id, nothing is yielded and the activity is left
            // out of the output.
            if (Include_ExpenseActivity.Includes_Invoice(invoiceId))
            {
                Invoice invoice = Invoices.ById.TryGetValue(Input.InvoiceId, null);

                // An invoice missing from the cache comes back as null and keeps its own id; only
                // a cached draft is redirected.
                if (invoice is not null && invoice.IsDraft) {
                    invoiceId = ArDocument.DraftInvoiceId;
                }

                // The count is always 1 and the rate is total divided by quantity, so total 30
                // with quantity 3 gives rate 10 and count 1, while Total.Override still carries
                // 30.
                int quantity = 1;

                decimal unit = Input.TotalAmount;

                // A zero or negative quantity would make the division meaningless, so the rate
                // then stays equal to the whole total.
                if (Input.Quantity > 0m) {
                    unit = Input.TotalAmount / Input.Quantity;
                }

                string description = Input.Description;

                // The template's display name is used only when the description is blank and the
                // template is found; otherwise a blank description stays blank.
                if (description.IsBlank()) {
                    ExpenseActivityTemplate expenseActivityTemplate = Templates.ById.TryGetValue(Input.ExpenseActivityTemplateId, null);

                    if (expenseActivityTemplate is not null) {
                        description = expenseActivityTemplate.DisplayName;
                    }
                }

                Frame<ExpenseActivityPacket> frame = new Frame<ExpenseActivityPacket>
                {
                    Original =
                    {
                        Id = id,
                        Kind = ExpenseActivityPacketKind.Statement,
                        Description = description,
                        Date = Input.DisplayDate.WithTimeZone(await TargetTimeZone),
                        Total =
                        {
                            Override = Input.TotalAmount
                        },
                        Unit =
                        {
                            Rate = unit,
                            Count = quantity
                        },

                        Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                        ArInvoice = { Id = invoiceId },
                        ExpenseActivityTemplate = { Id = $"{Input.ExpenseActivityTemplateId}" },
                        User = { Id = $"{Input.UserId}" }
                    }
                }.WithMeta(TargetTimeZone, Input).Create();

                yield return frame;
            }
        }
    }
}
