/*
 * Holds one answer entry deserialized from JSON by System.Text.Json, each property bound to its
 * camel-case key, and adds the filter name and question id to the base debugger display.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cvent;

public record AttendeeAnswerJson() : JsonRecord()
{
    [JsonPropertyName("questionId")]
    public string? QuestionId { get; init; }
    [JsonPropertyName("filterName")]
    public string? FilterName { get; init; }
    [JsonPropertyName("filterOrder")]
    public int? FilterOrder { get; init; }
    [JsonPropertyName("value")]
    public JsonElement? Value { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.FilterName)
            .Postfix.Add(this.QuestionId);
    }
}
