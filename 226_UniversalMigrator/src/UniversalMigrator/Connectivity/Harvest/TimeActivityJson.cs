/*
 * Describes a Harvest time entry as an immutable record built on ActivityJson, adding hour totals,
 * timer state and rates that callers must all set when constructing it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Harvest;

/// <summary>
/// Represents the JSON payload for a Harvest time activity.
/// </summary>
public record TimeActivityJson : ActivityJson
{
  /// <summary>
  /// The type argument only tags which payload the long id refers to.
  /// </summary>
  public required IdReference<TaskAssignmentJson> Task_Assignment { get; init; }
  public required decimal Hours { get; init; }
  public required decimal Hours_Without_Timer { get; init; }
  public required decimal Rounded_Hours { get; init; }
  public required DateTimeOffset? Timer_Started_At { get; init; }
  public required bool Is_Running { get; init; }
  /// <summary>
  /// Nullable, so callers must tell a missing rate apart from zero.
  /// </summary>
  public required decimal? Billable_Rate { get; init; }
  public required decimal? Cost_Rate { get; init; }
}
