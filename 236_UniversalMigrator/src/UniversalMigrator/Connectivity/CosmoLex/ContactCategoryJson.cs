/*
 * Holds a contact category's label, adding it to the debugger display and writing it after the
 * base members in the record's text form.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// Represents a contact category (tag) in CosmoLex.
/// </summary>
public record ContactCategoryJson : JsonRecord<string>
{
    /// <summary>
    /// The category label.
    /// </summary>
    public required string Label { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Label);

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append("ContactCategoryJson");
        _ = builder.Append(" { ");

        // PrintMembers here always returns true, so a space always precedes the closing brace,
        // giving text that ends in "Label = X }".
        if (PrintMembers(builder))
        {
            _ = builder.Append(' ');
        }

        _ = builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma goes in only when the base printed members, so the text never starts with a
        // stray separator.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }

        _ = builder.Append("Label = ");
        _ = builder.Append(Label);

        return true;
    }
}
