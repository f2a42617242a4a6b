/*
 * Holds only a contact's name on top of JsonBase, exposes that name to the debugger display, and
 * prints it in the form ContactSummaryJson { ... Name = ... }.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.LeanLaw;

public record ContactSummaryJson : JsonBase
{
    public string? Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append(nameof(ContactSummaryJson)).Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma appears only when the base printed members; PrintMembers returns true, so
        // ToString adds the space before the brace.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Name)).Append(" = ");
        builder.Append(Name);

        return true;
    }
};
