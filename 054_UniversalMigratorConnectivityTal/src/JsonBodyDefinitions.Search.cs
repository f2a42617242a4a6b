using System.Net.Http;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using System.Collections.Immutable;
using System.Net.Http.Json;
using UniversalMigrator.Connectivity;
namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>Defines the paginated JSON response base type for the
/// reporting system path in the Tallerel HTTP API.</summary>
public record SearchResultsJson
: JsonBase
{
/// <summary>
/// Callers page while this is true; Total is the overall match count, not this page's size.
/// </summary>
public bool HasMore { get; init; }
public long Took { get; init; }
public long Total { get; init; }

override public DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
base.GetDebuggerDisplayBuilder(Builder)
    .Status.AddExpression(HasMore);
};

/// <summary>Defines the paginated JSON response types for the
/// reporting system path in the Tallerel HTTP API.</summary>
public record SearchResultsJson<T>
: SearchResultsJson
{
/// <summary>
/// Null when the body has no hits member, which differs from an empty page; check both before
/// reading items.
/// </summary>
public ImmutableArray<T>? Hits { get; init; }

override public DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
base.GetDebuggerDisplayBuilder(Builder)
    .Data.AddCount(Hits);
};
