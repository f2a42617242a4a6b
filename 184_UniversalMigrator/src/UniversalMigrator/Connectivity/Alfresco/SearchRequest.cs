/*
 * Describes one search call: required query text and language, include and field lists that start
 * empty, paging taken from the shared argument defaults, and locations that default to nodes only.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.Alfresco;

public record SearchRequest : DisplayRecord
{
    public required string Query { get; init; }

    public required SearchRequestLanguage QueryLanguage { get; init; }

    public ImmutableArray<string> Include { get; init; } = [];

    public ImmutableArray<string> Fields { get; init; } = [];

    public int Page_Skip { get; init; } = ArgRequestDefaults.Skip;

    public int Page_Take { get; init; } = ArgRequestDefaults.Take;

    /// <summary>
    /// Wraps a new one-element array without copying it, so each instance defaults to searching
    /// nodes.
    /// </summary>
    public ImmutableArray<SearchRequestLocation> Locations { get; init; } = ImmutableCollectionsMarshal.AsImmutableArray([SearchRequestLocation.Nodes]);
}
