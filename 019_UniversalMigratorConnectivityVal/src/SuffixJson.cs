using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// Suffix entry; it adds only the ShowWithPrefix flag read from the "ShowWithPrefix" JSON property.
/// </summary>
public record SuffixJson : MiniDirectoryEntryJson
{
    /// <summary>
    /// Gets or initializes a value indicating whether [show with prefix].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [show with prefix]; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "ShowWithPrefix" )]
    public bool ShowWithPrefix { get; init; }
}
