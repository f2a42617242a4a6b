/*
 * Record for an application id whose ToString prints members in record style under its own type
 * name.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Yapp;

public record ApiClientApplication : IdRecord<string>
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(ApiClientApplication));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    public override int GetHashCode() => base.GetHashCode();
}
