/*
 * Turns each cached expense activity record into at most one expense activity packet.
 * GetItemsAsync hands the injected Cache to the base agent as the item source, and
 * ConvertItemAsync maps each record's fields onto a frame and yields it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_ExpenseActivity>
{
    public required ExpenseActivityCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input, QueryExtractorInputContext InputContext)
    {
        // The description is built from the non-blank values among the record's own description
        // and its expense category name, in that order.
        var description = StringExtensions.Coalesce(StringExtensions_NullAndEmpty.WhereIsNotBlank(new[] { Input.Description, Input.Expense_Category_Ref?.Name }));

        var invoiceId = GetInvoiceId(Input.Is_Billed);

        // When the options exclude this invoice id, nothing is yielded, so the record produces no
        // packet.
        if (Options.Includes_Invoice(invoiceId))
        {
            var f = new Frame<ExpenseActivityPacket>();

            f.Original.Id = Input.Id;
            f.Original.Description = description;
            f.Original.Date = Input.Date;
            f.Original.IsBillable = Input.Is_Billable;
            f.Original.Total.Override = Input.Amount;
            
            // The amount is stored as one unit at that rate, so count times rate equals the total
            // override; for example, an amount of 40 gives rate 40 and count 1.
            f.Original.Unit.Rate = Input.Amount;
            f.Original.Unit.Count = 1;
            
            // Missing references fall back to CommonHelpers.Unknown instead of null.
            f.Original.Parent = PolymorphicIds.From(Input.Matter_Ref?.Id ?? CommonHelpers.Unknown, MigrationDbContextTables.MatterPacket);
            f.Original.ArInvoice.Id = invoiceId;
            f.Original.ExpenseActivityTemplate.Id = Input.Expense_Category_Ref?.Id ?? CommonHelpers.Unknown;
            f.Original.User.Id = Input.Billed_By_User_Ref?.Id ?? CommonHelpers.Unknown;

            f.Source.Content = Serialize(Input);

            yield return f.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
