/*
 * Holds an invoice layout's GUID and name as an immutable record. The debugger view adds them to
 * the base display, and ToString wraps the output of PrintMembers in the type name and braces.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;

public record LayoutJson : JsonRecord
{
    public string InvoiceLayoutGUID { get; init; }

    public string Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(InvoiceLayoutGUID)
            .Data.Add(Name);

    public override String ToString()
    {
        var builder = new StringBuilder();

        builder.Append("LayoutJson");
        builder.Append(" { ");

        // PrintMembers here always returns true, so a space always comes before the closing brace,
        // giving e.g. LayoutJson { InvoiceLayoutGUID = a, Name = b } when the base writes nothing.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override Boolean PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(InvoiceLayoutGUID));
        builder.Append(" = ");
        builder.Append(this.InvoiceLayoutGUID);

        builder.Append(", ");
        builder.Append(nameof(Name));
        builder.Append(" = ");
        builder.Append(this.Name);

        return true;
    }
}
