/*
 * Models one specification entry of a server as an immutable record with a title, an identifier
 * string and a nullable array of value records. The debugger summary shows only Title. ToString
 * and PrintMembers build a braced text form with the base members first, then Title, Identifier
 * and Values.
 */
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using UniversalMigrator.Abstraction;
using UniversalMigrator.Connectivity.NordVpn.Properties;

namespace UniversalMigrator.Connectivity.NordVpn;

public record ServerJsonSpecification : JsonRecord<long>
{
    public string Title
    {
        get;
        init;
    } = null!;

    public string Identifier
    {
        get;
        init;
    } = null!;

    public ImmutableArray<ServerJsonSpecificationValue>? Values
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return Builder.AddBase(base.GetDebuggerDisplayBuilder(Builder)).Data.Add(Title);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(Resources.ToString_OpenBrace_twv);

        builder.Append(Resources.ToString_OpenBrace);

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// Returns true unconditionally, so ToString always adds a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Resources.PrintMembers_AddCommaToClause);
        }

        builder.Append(Resources.ServerJsonSpecification_Title_);

        builder.Append(Title);

        builder.Append(Resources.ServerJsonSpecification_Identifier_);

        builder.Append(Identifier);

        builder.Append(Resources.ServerJsonSpecification_Values_);

        // A null Values yields empty text here through Nullable.ToString; this method does not
        // loop over the elements.
        builder.Append(Values.ToString());

        return true;
    }
}
