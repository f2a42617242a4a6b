/*
 * Adds the required RecursiveRowCount to the record's debugger display and printed text, after
 * whatever members the base record prints.
 */
using System.Text;

namespace UniversalMigrator.Storage;

public abstract record ActionPlan : System.DisplayRecord
{
    public required long RecursiveRowCount { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.AddCount(RecursiveRowCount, nameof(RecursiveRowCount));

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator goes in only when the base printed something.
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append($"Number of Rows: ");
        builder.Append(RecursiveRowCount);
        return true;
    }
}
