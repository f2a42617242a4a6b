/*
 * Deserialization shapes for the paged contact list: the container carries page and record totals
 * plus the users under "data", and each user nests custom fields under "userdetails" and notes
 * under "usernotes".
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Represents VFairs API response for contact list.
/// </summary>
internal record ContactPageContainerJson : ResponseJson
{
    /// <summary>
    /// Plain longs, so an absent key deserializes as zero instead of failing.
    /// </summary>
    [JsonPropertyName("totalPages")]
    public long TotalPages { get; init; }

    [JsonPropertyName("totalRecords")]
    public long TotalRecords { get; init; }

    /// <summary>
    /// Nullable, so a missing "data" key yields null rather than an empty array.
    /// </summary>
    [JsonPropertyName("data")]
    public ImmutableArray<ContactPageJsonItem>? Users { get; init; }
}

/// <summary>
/// Represents a contact (user) from VFairs API.
/// </summary>
public record ContactPageJsonItem : JsonRecord<long>
{
    [JsonPropertyName("attendance_type")]
    public string? Attendance_Type { get; init; }

    [JsonPropertyName("booth_id")]
    public long? Booth_Id { get; init; }

    /// <summary>
    /// A required string? means the key must appear in the JSON, though its value may be null;
    /// Attendance_Type and Booth_Id above may be absent entirely.
    /// </summary>
    [JsonPropertyName("first_name")]
    public required string? First_Name { get; init; }

    [JsonPropertyName("industry_name")]
    public required string? Industry_Name { get; init; }

    [JsonPropertyName("last_name")]
    public required string? Last_Name { get; init; }

    [JsonPropertyName("user_headline")]
    public required string? User_Headline { get; init; }

    [JsonPropertyName("user_type")]
    public required string? User_Type { get; init; }

    [JsonPropertyName("userdetails")]
    public ImmutableArray<ContactPageJsonItemField>? User_Details { get; init; }

    [JsonPropertyName("usernotes")]
    public ImmutableArray<ContactPageJsonItemNote>? Notes { get; init; }

    [CompilerGenerated]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add([First_Name, Last_Name]);
}

/// <summary>
/// Represents a contact note from VFairs API.
/// </summary>
public record ContactPageJsonItemNote : JsonRecord<string>
{
    /// <summary>
    /// Both keys must be present, but either value may be null.
    /// </summary>
    [JsonPropertyName("notes")]
    public required string? Notes { get; init; }

    [JsonPropertyName("saved_for_id")]
    public required string? Saved_For_Id { get; init; }

    [CompilerGenerated]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Notes);
}

/// <summary>
/// Represents a custom field (userdetails) from VFairs API.
/// </summary>
public record ContactPageJsonItemField : JsonRecord
{
    /// <summary>
    /// Id and name are required and non-nullable, while the value may be null, so an unanswered
    /// custom field still deserializes.
    /// </summary>
    [JsonPropertyName("id")]
    public required string Field_Id { get; init; }

    [JsonPropertyName("record_name")]
    public required string Field_Name { get; init; }

    [JsonPropertyName("record_value")]
    public required string? Field_Value { get; init; }

    /// <summary>
    /// Adds the field name paired with its value, which may be null.
    /// </summary>
    [CompilerGenerated]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(Field_Name, Field_Value);
}
