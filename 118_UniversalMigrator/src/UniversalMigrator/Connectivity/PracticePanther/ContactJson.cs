/*
 * Holds one contact as System.Text.Json deserializes it, with each property bound to an explicit
 * JSON key through JsonPropertyName. Its properties are init-only, so they are set during
 * deserialization or through a with expression. The debugger display adds Display_Name to the base
 * record's display.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record ContactJson : JsonBase {
    [JsonPropertyName(@"Account_Ref")]
    public AccountReferenceJson? Account_Ref { get; init; }

    /// <summary>
    /// This is a non-nullable Boolean, so a missing key reads as false.
    /// </summary>
    [JsonPropertyName(@"Is_Primary_Contact")]
    public Boolean Is_Primary_Contact { get; init; }

    [JsonPropertyName(@"Display_Name")]
    public String? Display_Name { get; init; }

    [JsonPropertyName(@"First_Name")]
    public String? First_Name { get; init; }

    [JsonPropertyName(@"Middle_Name")]
    public String? Middle_Name { get; init; }

    [JsonPropertyName(@"Last_Name")]
    public String? Last_Name { get; init; }

    [JsonPropertyName(@"Phone_Mobile")]
    public String? Phone_Mobile { get; init; }

    [JsonPropertyName(@"Phone_Home")]
    public String? Phone_Home { get; init; }

    [JsonPropertyName(@"Phone_Fax")]
    public String? Phone_Fax { get; init; }

    [JsonPropertyName(@"Phone_Work")]
    public String? Phone_Work { get; init; }

    [JsonPropertyName(@"Email")]
    public String? Email { get; init; }

    [JsonPropertyName(@"Notes")]
    public String? Notes { get; init; }

    /// <summary>
    /// The array is nullable, so an absent or null key gives null instead of an empty array.
    /// </summary>
    [JsonPropertyName(@"Custom_Field_Values")]
    public System.Collections.Immutable.ImmutableArray<CustomFieldValueJson>? Custom_Field_Values { get; init; }

    /// <summary>
    /// Appends Display_Name to the data part after whatever the base builder has already added.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return
            base.GetDebuggerDisplayBuilder(Builder).
            Data.Add(Display_Name);
    }
}
