/*
 * Holds a user profile read from JSON. The underscored Given_Name and Family_Name have no
 * JsonPropertyName attribute, so they keep those exact names. AvailableFirms and AvailableOrgs are
 * each a single string rather than a list. Role is a nullable array, so a missing role list is
 * kept apart from an empty one. The debugger view shows the email.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

using Euc = UniversalMigrator.Connectivity.LandeDex.Euc;
namespace UniversalMigrator.Connectivity.LandeDex;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record UserJson:JsonRecord
{
    // ReSharper disable once InconsistentNaming

    public string Name { get; init; } = default!;

    public string Given_Name { get; init; } = default!;

    public string Family_Name { get; init; } = default!;

    public string Email { get; init; } = default!;

    public string AvailableFirms { get; init; } = default!;

    public string AvailableOrgs { get; init; } = default!;

    public string PrimaryOrganizationId { get; init; } = default!;

    public string PrimaryTenantKey { get; init; } = default!;

    public ImmutableArray<string>? Role { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Email);
}
