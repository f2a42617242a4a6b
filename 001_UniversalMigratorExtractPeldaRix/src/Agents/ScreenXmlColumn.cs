/*
 * Holds one column node's name and subject read from screen XML. The debugger display shows the
 * node name as the identifier and the subject as data. ToString wraps the PrintMembers output as
 * "ScreenXmlColumn { ... }".
 */
using System;
using System.Text;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal record ScreenXmlColumn : DisplayRecord
{
    public required String NodeName { get; init; }
    public required String Subject { get; init; }

    #region Overrides 

    // System.DisplayRecord

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Id.Add(this.NodeName)
                   .Data.Add(this.Subject);
    }

    // System.Object

    public override String ToString()
    {
        StringBuilder Builder = new();

        // Even with PrintMembers, we still need to use the type name
        Builder.Append("ScreenXmlColumn");

        Builder.Append(" { ");

        // PrintMembers returns true here, so a space always comes before the closing brace.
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
        // A comma follows the base members only when the base printed some, so the output never
        // starts with a separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("NodeName = ");
        builder.Append(this.NodeName);

        builder.Append(", ");

        builder.Append("Subject = ");
        builder.Append(this.Subject);
        // There are no more members, so we don't need to end with ", "

        return true;
    }

    #endregion
}
