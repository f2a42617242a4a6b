/*
 * Holds one comment on a document read from JSON under a string id: its parent, an optional
 * author, its timestamp, its message and an optional map of mentioned records.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Egnyte;

public record DocumentCommentJson : JsonRecord<string>
{
  public required string ParentId
  {
    get;
    init;
  }

  public JsonRecord<long>? Author
  {
    get;
    init;
  }

  /// <summary>
  /// Uses the attached converter instead of the default DateTimeOffset format.
  /// </summary>
  [JsonConverter(typeof(DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
  public DateTimeOffset Timestamp
  {
    get;
    init;
  }

  /// <summary>
  /// Must be set on construction, and present when deserialized, yet may be null.
  /// </summary>
  public required string? Message
  {
    get;
    init;
  }

  public ImmutableDictionary<string, JsonRecord<long>>? Mentioned
  {
    get;
    init;
  }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(Message);
}
