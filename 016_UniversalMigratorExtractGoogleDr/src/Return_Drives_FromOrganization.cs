/*
 * Follows the same pattern as the drives-from-me pair: an ActivateEngineOption record and a result
 * whose Success is a nullable array of DriveJson. The ToString overrides exist so each record
 * prints its own name, and PrintMembers passes straight through to the base.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Extract.GoogleDrive;

public record Return_Drives_FromOrganization : ActivateEngineOption
{
    public override string ToString()
    {
        var sb = new StringBuilder();

        sb.Append(nameof(Return_Drives_FromOrganization));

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

public record Return_Drives_FromOrganization_Results : ReturnResult<ImmutableArray<DriveJson>?>
{      
    public override string ToString()
    {
        var sb = new StringBuilder();

        sb.Append(nameof(Return_Drives_FromOrganization_Results));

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
        // Delegating keeps the "Success = ..., Error = ..." text written by ReturnResult<T>.
        return base.PrintMembers(builder);
    }
}
