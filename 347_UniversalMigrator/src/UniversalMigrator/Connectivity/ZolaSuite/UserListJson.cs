/*
 * Holds user summaries in three optional lists: active, inactive and all. A list missing from the
 * JSON stays null rather than empty.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record UserListJson
 : JsonRecord
{
 [JsonPropertyName("activeUsers")]
 public ImmutableArray<UserSummaryJson>? ActiveUsers { get; init; }

 [JsonPropertyName("allUsers")]
 public ImmutableArray<UserSummaryJson>? AllUsers { get; init; }

 [JsonPropertyName("inactiveUsers")]
 public ImmutableArray<UserSummaryJson>? InactiveUsers { get; init; }

 /// <summary>
 /// Only AllUsers is counted in the debugger display; the other two lists are left out.
 /// </summary>
 public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(AllUsers, nameof(this.AllUsers));
}
