/*
 * Record for a time entry read from JSON, extending ActivityJson with hours, rates and billing
 * fields; its debugger display appends hours and rate.
 */
using System;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
///   JSON Model for Time Entry
/// </summary>
[PublicAPI]
public record TimeEntryJson : ActivityJson
{
  public Double Hours { get; init; }
  public Decimal IncrementedQuantity { get; init; }
  public Decimal? Rate { get; init; }
  public Decimal? DefaultRate { get; init; }
  public Decimal TimeIncrement { get; init; }
  public Boolean? IsDraft { get; init; }
  public Decimal? Billed { get; init; }

  #region debuggerDisplay
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    // A null Rate interpolates as empty text, so Hours 1.5 with no rate shows "1.5hrs « ".
    return base.GetDebuggerDisplayBuilder(Builder).Postfix
               .Add($"{Hours}hrs « {Rate}");
  }
  #endregion debuggerDisplay
}
