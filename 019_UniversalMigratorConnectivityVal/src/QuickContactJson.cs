/*
 * Maps a contact's JSON fields onto an immutable record through System.Text.Json property names.
 * In debugger display, the contact's Name follows the base record's data.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public record QuickContactJson : JsonRecord<string>
{
    [JsonPropertyName( "Name" )]
    public string? Name {get; init;}

    [JsonPropertyName( "AKA" )]
    public string? AKA {get; init;}

    /// <summary>
    /// This is typed as object, so System.Text.Json gives a JsonElement here, and callers must
    /// inspect its shape themselves.
    /// </summary>
    [JsonPropertyName( "Email" )]
    public object? Email {get; init;}

    /// <summary>
    /// Stays null when the key is absent or null, which is different from an empty array.
    /// </summary>
    [JsonPropertyName( "Phones" )]
    public ImmutableArray<object>? Phones {get; init;}

    [JsonPropertyName( "DefaultAddress" )]
    public QuickContactJsonAddress? DefaultAddress {get; init;}

    [JsonPropertyName( "BarNumber" )]
    public string? BarNumber {get; init;}

    /// <summary>
    /// IsPerson and Deceased both default to false when the JSON leaves them out.
    /// </summary>
    [JsonPropertyName( "IsPerson" )]
    public bool IsPerson {get; init;}

    [JsonPropertyName( "Deceased" )]
    public bool Deceased {get; init;}

    [JsonPropertyName( "Initials" )]
    public string? Initials {get; init;}

    [JsonPropertyName( "FirstPhone" )]
    public object? FirstPhone {get; init;}

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
        => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Name );
}
