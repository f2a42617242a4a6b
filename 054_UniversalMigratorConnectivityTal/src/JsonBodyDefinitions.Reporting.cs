/*
 * Holds one tag definition keyed by a long identifier, with usage counts for each kind of item and
 * an archived flag, and shows its name and archived status in the debugger display.
 */
using System.Net.Http;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using System.Collections.Immutable;
using System.Net.Http.Json;
using UniversalMigrator.Connectivity;
namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>Defines the values of a tag definition in the Tallerel HTTP API.</summary>
public record TagDefinitionJson
: JsonBase<long>
{
/// <summary>
/// Nullable counts keep a missing value apart from a real zero.
/// </summary>
public long? DocCount { get; init; }
public bool IsArchived { get; init; }
public long? NoteCount { get; init; }
public long? PeopleCount { get; init; }
public long? ProjectCount { get; init; }
public string Name { get; init; } = default!;
public string Description { get; init; } = default!;

/// <summary>
/// Chains onto the base builder's output, so base details come before the name and archived flag.
/// </summary>
override public DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Name)
    .Status.IsArchived(IsArchived);
};
