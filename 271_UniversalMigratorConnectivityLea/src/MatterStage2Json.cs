/*
 * Second-level matter stage record: the shared stage flags plus a sub-status name, which its
 * debugger display shows.
 */
namespace UniversalMigrator.Connectivity.LeadDocket;

public record MatterStage2Json : MatterStageJsonBase
{
  public string? SubStatusName
  {
    get;
    init;
  }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.SubStatusName!);
}
