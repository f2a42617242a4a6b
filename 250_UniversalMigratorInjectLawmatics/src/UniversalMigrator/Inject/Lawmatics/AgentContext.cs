/*
 * Holds the user and API client for a single injection call, and prints both after any base record
 * members.
 */
using System.Text;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Inject.Lawmatics;

internal record AgentContext : DisplayRecord
{
    public required UserJson User { get; init; }

    public required ApiClient ApiClient { get; init; }

    public override String ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append(nameof(AgentContext));
        Builder.Append(" { ");

        // A space goes before the closing brace only when members were printed.
        if (PrintMembers(Builder)) Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    protected override Boolean PrintMembers(StringBuilder Builder)
    {
        // Adds a comma only when the base record printed members of its own.
        if (base.PrintMembers(Builder))
        {
            Builder.Append(", ");
        }
        Builder.Append($"{nameof(User)} = ");
        Builder.Append(User);
        Builder.Append($", {nameof(ApiClient)} = ");
        Builder.Append(ApiClient);

        return true;
    }
}
