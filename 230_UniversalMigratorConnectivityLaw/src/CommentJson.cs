/*
 * Holds one comment record read from JSON, on top of a base record keyed by a long; its init-only
 * properties are filled during deserialization, and the debugger display adds the comment's kind
 * and text.
 */
#nullable enable

namespace UniversalMigrator.Connectivity.Lawcus;

using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

public record CommentJson : JsonBase<long>
{
    public long User_Id { get; init; }
    public string? Subject { get; init; }
    public string? Body { get; init; }
    public string? Uuid { get; init; }
    public string? Type { get; init; }
    public string? Subtype { get; init; }
    public string? Icon { get; init; }
    /// <summary>
    /// Members typed object? accept any JSON value; System.Text.Json stores such a value as a
    /// JsonElement rather than converting it to a specific type.
    /// </summary>
    public object? Target_Name { get; init; }
    public string? Target_Id { get; init; }
    public object? Workflow_Chains_Id { get; init; }
    /// <summary>
    /// Stays null when the value is absent or null, which is not the same as an empty array.
    /// </summary>
    public ImmutableArray<object?>? Shared { get; init; }
    public object? Email_To { get; init; }
    public object? Email_From { get; init; }
    public object? Form_Id { get; init; }
    public object? Data { get; init; }
    public object? Esign_Status { get; init; }
    public object? Type_In { get; init; }
    public bool? Starred { get; init; }
    public object? Is_Pinned { get; init; }
    public object? Pinned_By { get; init; }
    public object? Participants { get; init; }
    public object? Integration_Error { get; init; }
    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Created_At { get; init; }
    public long? Matter_Id { get; init; }
    public string? Matter_Uuid { get; init; }

    /// <summary>
    /// Builds on the base display, adding Type and Subtype to the type section and Subject and Body
    /// to the data section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type, Subtype)
        .Data.Add(Subject, Body)
    ;
}
