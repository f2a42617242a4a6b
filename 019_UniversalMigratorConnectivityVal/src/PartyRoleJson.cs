using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// Party role entry; the only field it adds to the shared directory entry shape is the Immutable
/// flag read from JSON.
/// </summary>
public record PartyRoleJson : MiniDirectoryEntryJson
{
    /// <summary>
    /// Gets or initializes a value indicating whether this <see cref="PartyRoleJson"/> is immutable.
    /// </summary>
    /// <value>
    ///   <c>true</c> if immutable; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "Immutable" )]
    public bool Immutable { get; init; }
}
