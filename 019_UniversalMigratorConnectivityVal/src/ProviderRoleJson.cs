using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// Provider role entry; like the party role, it adds just the Immutable flag mapped from the
/// "Immutable" JSON name.
/// </summary>
public record ProviderRoleJson : MiniDirectoryEntryJson
{
    /// <summary>
    /// Gets or initializes a value indicating whether this <see cref="ProviderRoleJson"/> is immutable.
    /// </summary>
    /// <value>
    ///   <c>true</c> if immutable; otherwise, <c>false</c>.
    /// </value>
    [JsonPropertyName( "Immutable" )]
    public bool Immutable { get; init; }
}
