/*
 * Declares an ActivateEngineOption record with no members of its own, plus a result record whose
 * Success is a nullable array of DriveJson. Both override ToString only so that the printed text
 * starts with their own names instead of an inherited one.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Extract.GoogleDrive;

public record Return_Drives_FromMe : ActivateEngineOption
{
    public override string ToString()
    {
        var sb = new StringBuilder();

        sb.Append(nameof(Return_Drives_FromMe));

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

public record Return_Drives_FromMe_Results : ReturnResult<ImmutableArray<DriveJson>?>
{
    public override string ToString()
    {
        var sb = new StringBuilder();

        // Without this override, the inherited ToString would print "ReturnResult" as the prefix,
        // since that method uses a fixed name.
        sb.Append(nameof(Return_Drives_FromMe_Results));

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
