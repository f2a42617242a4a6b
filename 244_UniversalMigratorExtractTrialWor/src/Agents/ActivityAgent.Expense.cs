/*
 * Turns one legacy expense row into at most one expense activity packet: the include filter is
 * consulted with the row's billed flag, and when it accepts, a single frame is yielded that links
 * the expense to its matter, an invoice and the creating and updating users. The Id is derived
 * from the row Id before the check, so it is computed even when nothing is yielded.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

internal class ActivityAgent_Expense : Agent<Activity_Expense, Include_Any>
{
    /// <summary>
    /// Decides from the billed flag whether this expense is emitted at all; its getter is
    /// protected, so only this agent and subclasses read it.
    /// </summary>
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Activity_Expense Input, QueryExtractorInputContext InputContext)
    {
        string Id = Id_Activity_Expense(Input.Id);
        // When the filter rejects the billed state, the iterator ends without yielding, so the row
        // produces no output.
        if (Include_ExpenseActivity.Includes_Invoice(Input.IsBilled))
            yield return
                new Frame<ExpenseActivityPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Description =
                            new[] { Input.Payee, Input.Description }
                            .WhereIsNotBlank()
                            .JoinLine(1),
                        Date = Input.Date,
                        Total = { Override = Input.Total_Override },
                        Parent =
                            PolymorphicIds.From(
                                Id_Matter_CaseTable(Input.MatterId),
                                MigrationDbContextTables.MatterPacket),
                        ArInvoice =
                        {
                            Id =
                                Input.IsBilled ?
                                VirtualRecords.Invoice.Billed_But_No_InvoiceId :
                                WriteOffServices.Id_Invoice_Credit()
                        },
                        Created = { By = PolymorphicIds.FromUser(Input.Typist) },
                        Updated =
                        {
                            At = Input.Updated_At,
                            By = PolymorphicIds.FromUser(Input.Updated_By)
                        },
                    }
                }.Create();
    }
}
