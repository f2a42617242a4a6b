/*
 * Immutable contact reference whose display name starts as an empty string and is appended to the
 * debugger display.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record ContactReferenceJson : JsonBase
{
  public string DisplayName { get; init; } = "";

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(DisplayName);
}
