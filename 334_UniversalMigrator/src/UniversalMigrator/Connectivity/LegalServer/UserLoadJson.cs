/*
 * Wraps the team member list of a user load response.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LegalServer;

public record UserLoadJson : DisplayRecord
{
    public ImmutableArray<UserJson?>? Team { get; init; } = null;
}
