using System;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

/// <summary>
/// Holds the parsed screen, with pages and columns kept in separate immutable arrays.
/// </summary>
internal record ScreenXml : DisplayRecord
{
    public required ImmutableArray<ScreenXmlPage> Pages { get; init; }
    public required ImmutableArray<ScreenXmlColumn> Columns { get; init; }

    #region Overrides 

    // System.Object

    public override String ToString()
    {
        StringBuilder Builder = new();

        // Even with PrintMembers, we still need to use the type name
        Builder.Append("ScreenXml");

        Builder.Append(" { ");

        // The space before the closing brace is added only when members were written, giving
        // "ScreenXml { ... }".
        if (this.PrintMembers(Builder))
        {
            Builder.Append(' ');
        }

        Builder.Append('}');

        return Builder.ToString();
    }

    #endregion

    #region Protected

    // System.DisplayRecord

    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base wrote members, so the output never starts
        // with ", ".
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Pages = ");
        builder.Append(this.Pages);

        builder.Append(", ");

        builder.Append("Columns = ");
        builder.Append(this.Columns);
        // There are no more members, so we don't need to end with ", "

        return true;
    }

    #endregion
}
