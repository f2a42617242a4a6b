/*
 * Declares another ActivateEngineOption record with no members of its own, plus a filter option
 * built on Include_Value of FolderReference. Each has a ToString that prints its own name around
 * the inherited member list.
 */
using UniversalMigrator.Agents;
using System.Text;

namespace UniversalMigrator.Extract.GoogleDrive;

public record Return_Folders_FromFolderId : ActivateEngineOption
{
    public override string ToString()
    {
        var sb = new StringBuilder();

        sb.Append(nameof(Return_Folders_FromFolderId));

        sb.Append(" { ");

        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }

        sb.Append('}');

        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
}

public record Return_Folders_FromFolderId_Filter : Include_Value<FolderReference>
{
    public override string ToString()
    {
        var sb = new StringBuilder();

        sb.Append(nameof(Return_Folders_FromFolderId_Filter));

        sb.Append(" { ");

        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }

        sb.Append('}');

        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The text from Include_Value<FolderReference> comes through unchanged; only the name
        // prefix in ToString differs from the base.
        return base.PrintMembers(builder);
    }
}
