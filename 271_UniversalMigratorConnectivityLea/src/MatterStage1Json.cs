/*
 * Top-level matter stage record, adding status fields and nested second-level stages to the shared
 * stage flags.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record MatterStage1Json : MatterStageJsonBase
{
  public bool IsReferrable
  {
    get;
    init;
  }

  public string? Status
  {
    get;
    init;
  }

  public string? StatusName
  {
    get;
    init;
  }

  /// <summary>
  /// Nullable, so a missing list stays distinct from an empty one.
  /// </summary>
  public ImmutableArray<MatterStage2Json>? SubStatuses
  {
    get;
    init;
  }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.StatusName!);
}
