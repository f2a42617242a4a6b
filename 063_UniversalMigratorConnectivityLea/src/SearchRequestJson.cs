/*
 * Wraps a list of search terms under the search_terms key as the body of a search request.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// UM Class: SearchRequestJson
/// </summary>
[DebuggerDisplay ("{" + nameof (GetDebuggerDisplay) + ",nq}")]
[SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Json")]
public record SearchRequestJson : DisplayRecord
{
    [JsonPropertyName ("search_terms")]
    public ImmutableArray<SearchTermJson> SearchTerms { get; init; } = [];

    /// <summary>
    /// The debugger view shows only how many terms there are, labelled Searches, and not their
    /// content.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder)
        .Data.AddCount (SearchTerms, "Searches");
}
