using System.Collections.Immutable;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
///   JSON Model for Time Entry
/// </summary>
[PublicAPI]
public record TimeEntryDataJson : JsonBase
{
  /// <summary>
  /// Both arrays are nullable, so null (field absent) stays distinct from an empty array.
  /// </summary>
  public ImmutableArray<BillingCodeHeaderJson>? BillingCodeHeaders { get; init; }
  public ImmutableArray<TimeEntryJson>? Time { get; init; }
}
