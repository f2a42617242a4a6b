/*
 * Turns one expense activity into an expense-activity frame, plus one activity-tag relation frame
 * for each of its three UTBMS code slots. Both outputs depend on the invoice check done once up
 * front, and each also has its own include switch. The relation frames point back at the expense
 * activity through a polymorphic id built from the same Id and table key.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;

using UniversalMigrator.Extract.DynamicsBase;

using UniversalMigrator.Storage;

using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class ExpenseActivityAgent : QueryAgent<ExpenseActivityJson, Include_Any>
{
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(ExpenseActivityJson Input,
        QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        string Id = Input.Id ?? UnknownId;
        // The table key serves as the type half of the polymorphic RelatedTo link, so relation
        // frames resolve to expense-activity packets.
        string ParentTypeKey = MigrationDbContextTables.ExpenseActivityPacket;
        // Despite its name, IsPublic is just the include's verdict on this record's invoice id.
        // When it is false, neither the expense frame nor any relation frame is yielded.
        var IsPublic = Include_ExpenseActivity.Includes_Invoice(Input.Invoice_Id);

        // The total prefers Amount_Used, then Amount, then 0. For example, Amount_Used null and
        // Amount 12.5 gives 12.5.
        if (IsPublic && this.Include_ExpenseActivity.IsEnabled())
            yield return new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode ?? UnknownString,
                    Description = Input.Description ?? UnknownString,
                    Date = Input.Date,
                    Total = { Override = Input.Amount_Used ?? Input.Amount ?? 0 },
                    Parent = { Id = Input.Matter_Id ?? UnknownId },
                    ArInvoice = { Id = Input.Invoice_Id ?? UnknownId }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = this.GetViewUrl(Input)
                }
            }.WithMeta(Input).CreateIfValid();

        // The activity, task and expense code slots are always all three listed. A null code still
        // yields a frame, with UnknownId as its activity tag.
        if (IsPublic && this.Include_ActivityTagRelatedExpenseActivity.IsEnabled())
        {
            (string name, string? code)[] relations =
            [
                (nameof(Input.UtbmsActivityCode_Id), Input.UtbmsActivityCode_Id),
                (nameof(Input.UtbmsTaskCode_Id), Input.UtbmsTaskCode_Id),
                (nameof(Input.UtbmsExpenseCode_Id), Input.UtbmsExpenseCode_Id)
            ];
            // Each relation id joins the expense id with the slot's property name. This keeps the
            // three frames from one input distinct.
            foreach (var relation in relations)
                yield return new Frame<ActivityTagRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, relation.name),
                        ActivityTag = { Id = relation.code ?? UnknownId },
                        RelatedTo = PolymorphicIds.From(Id, ParentTypeKey)
                    },
                    Source = { Content = Serialize(Input) }
                }.WithMeta(Input).CreateIfValid();
        }
    }
}
