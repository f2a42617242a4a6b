/*
 * Immutable record for a grant read from JSON. Active defaults to false when absent, and the
 * debugger display reuses the base builder unchanged.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

public record GrantJson : UuidBase<long> {
  public string? Primary_Funding_Source { get; init; }

  public string? Code { get; init; }

  public bool Active { get; init; }

  public string? Description { get; init; }

  public string? Source { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}
