/*
 * Pairs one invoice line with the time activity and reimburse charge it links to, either of which
 * may be null, and renders that pairing for the debugger and for ToString.
 */
using System;
using System.Text;
using Intuit.Ipp.Data;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

internal record ActivityBilledAgentItem : DisplayRecord
{
    public ActivityBilledAgentItem(Invoice Invoice, Line LineItem, TimeActivity? TimeEntry, ReimburseCharge? ExpenseEntry)
    {
        this.Invoice = Invoice;
        this.LineItem = LineItem;
        this.TimeEntry = TimeEntry;
        this.ExpenseEntry = ExpenseEntry;
    }

    public Invoice Invoice { get; init; }

    public Line LineItem { get; init; }

    public TimeActivity? TimeEntry { get; init; }

    public ReimburseCharge? ExpenseEntry { get; init; }

    /// <summary>
    /// The debugger view shows the line's id, detail type and description, tagged Tm when a time
    /// activity is attached and Ex when a reimburse charge is; both tags can appear together.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(LineItem.Id)
            .Type.Add(LineItem.DetailType)
            .Data.Add(LineItem.Description)
            .If(
                TimeEntry is not null,
                Then: x => x.Status.Add("Tm")
            )
            .If(
                ExpenseEntry is not null,
                Then: x => x.Status.Add("Ex")
            );
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(nameof(ActivityBilledAgentItem));
        builder.Append(" { ");

        // PrintMembers here always returns true, so a space always comes before the closing brace,
        // giving output shaped like ActivityBilledAgentItem { Invoice = ..., ExpenseEntry = ... }.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only when the base wrote members. A null TimeEntry or ExpenseEntry
        // appends nothing, leaving an empty value after its equals sign.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Invoice));
        builder.Append(" = ");
        builder.Append(Invoice);

        builder.Append(", ");

        builder.Append(nameof(LineItem));
        builder.Append(" = ");
        builder.Append(LineItem);
        
        builder.Append(", ");

        builder.Append(nameof(TimeEntry));
        builder.Append(" = ");
        builder.Append(TimeEntry);

        builder.Append(", ");

        builder.Append(nameof(ExpenseEntry));
        builder.Append(" = ");
        builder.Append(ExpenseEntry);

        return true;
    }
}
