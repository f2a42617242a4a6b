/*
 * Holds one page node read from screen XML: its texts, both scripts, display order, table name and
 * visibility. It has no debugger display override. ToString wraps the PrintMembers output as
 * "ScreenXmlPage { ... }", listing all nine members in declaration order.
 */
using System;
using System.Text;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal record ScreenXmlPage : DisplayRecord
{
    public required String NodeName { get; init; }
    public required String Subject { get; init; }
    public required String Description { get; init; }
    public required String Class { get; init; }
    public required String DataWindowScript1 { get; init; }
    public required String DataWindowScript2 { get; init; }
    /// <summary>
    /// ScreenXmlParser stores 0 here when displayOrder is missing or not a whole number.
    /// </summary>
    public required Int64 DisplayOrder { get; init; }
    public required String TableName { get; init; }
    /// <summary>
    /// True only when the page's visible text matches the profile page definitions' visible value.
    /// </summary>
    public required Boolean Visible { get; init; }

    #region Overrides 

    // System.Object

    public override String ToString()
    {
        StringBuilder Builder = new();

        // Even with PrintMembers, we still need to use the type name
        Builder.Append("ScreenXmlPage");

        Builder.Append(" { ");

        // PrintMembers always returns true, so the closing brace is always preceded by a space.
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
        // The comma is written only if the base record printed members; each later member is
        // preceded by its own separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("NodeName = ");
        builder.Append(this.NodeName);

        builder.Append(", ");

        builder.Append("Subject = ");
        builder.Append(this.Subject);

        builder.Append(", ");

        builder.Append("Description = ");
        builder.Append(this.Description);

        builder.Append(", ");

        builder.Append("Class = ");
        builder.Append(this.Class);

        builder.Append(", ");

        builder.Append("DataWindowScript1 = ");
        builder.Append(this.DataWindowScript1);

        builder.Append(", ");

        builder.Append("DataWindowScript2 = ");
        builder.Append(this.DataWindowScript2);

        builder.Append(", ");

        builder.Append("DisplayOrder = ");
        builder.Append(this.DisplayOrder);

        builder.Append(", ");

        builder.Append("TableName = ");
        builder.Append(this.TableName);

        builder.Append(", ");

        builder.Append("Visible = ");
        // Boolean and Int64 members append their default text, so Visible prints as True or False.
        builder.Append(this.Visible);
        // There are no more members, so we don't need to end with ", "

        return true;
    }

    #endregion
}
