/*
 * Wraps a single Value string from a specification as an immutable record. Its debugger summary
 * shows the value after the base display. ToString braces the PrintMembers output, which writes
 * the base members first and then the labeled Value.
 */
using System.Text;
using System.Text.Json;
using UniversalMigrator.Abstraction;
using UniversalMigrator.Connectivity.NordVpn.Properties;

namespace UniversalMigrator.Connectivity.NordVpn;

public record ServerJsonSpecificationValue : JsonRecord<long>
{
    public string Value
    {
        get;
        init;
    } = null!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return Builder.AddBase(base.GetDebuggerDisplayBuilder(Builder)).Data.Add(Value);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(Resources.ToString_OpenBrace_wq);

        builder.Append(Resources.ToString_OpenBrace);

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Resources.PrintMembers_AddCommaToClause);
        }

        builder.Append(Resources.ServerJsonSpecificationValue_Value_);

        // StringBuilder.Append with a null string appends nothing, so a null Value leaves only its
        // label.
        builder.Append(Value);

        return true;
    }
}
