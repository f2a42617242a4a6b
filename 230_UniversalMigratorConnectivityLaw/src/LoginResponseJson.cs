/*
 * Shape of the sign-in reply read through ApiClientSerializer; its debug display shows the access
 * token as id, the error as data, and team names as postfix.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawcus;

public record LoginResponseJson : DisplayRecord
{
  public ImmutableArray<LoginResponseTeamJson>? Teams { get; init; }
  public string? Access_Token { get; init; }
  public string? Device { get; init; }
  public string? Error { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder)
      .Id.Add(Access_Token)
      .Data.Add(Error)
      .Postfix.Add(Teams.EmptyIfNull().Select(x => x.Name));
  }
}
