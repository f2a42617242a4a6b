using System.Net.Http;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using System.Collections.Immutable;
using System.Net.Http.Json;
using UniversalMigrator.Connectivity;
namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>Defines the values read from an HTTP invocation of the
/// matter-user-details system path in the Tallerel HTTP API.</summary>
public record MatterParticipatingUserJson
: JsonBase<long>
{
/// <summary>
/// Not set when the body omits it, so it can be null despite the declared type.
/// </summary>
public ImmutableList<TagRoleJson> TagRoles { get; init; } = default!;
};
