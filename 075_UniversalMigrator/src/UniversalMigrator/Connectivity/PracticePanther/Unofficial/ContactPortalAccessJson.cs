/*
 * Immutable record holding whether a contact's portal access is enabled and its optional last
 * login time.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record ContactPortalAccessJson : DisplayRecord
{
  public bool IsEnabled { get; init; }

  public DateTimeOffset? LastLoginDate { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Status.IsEnabled(IsEnabled)
    .Data.Add(LastLoginDate);
}
