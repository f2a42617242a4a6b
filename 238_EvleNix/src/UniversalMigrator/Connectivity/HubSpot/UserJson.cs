/*
 * Models a user record with a string id, email, role, primary team and optional secondary team
 * ids, showing the email in debugger display.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.HubSpot;

public record UserJson() : IdRecord<string>
{
  public string Email
  {
    get;

    init
    {
      field = value;
    }
  }

  public string RoleId
  {
    get;

    init
    {
      field = value;
    }
  } = null!;

  public string PrimaryTeamId
  {
    get;

    init
    {
      field = value;
    }
  } = null!;

  /// <summary>
  /// The nullable wrapper lets a missing list stay null, apart from an empty array.
  /// </summary>
  public ImmutableArray<string>? SecondaryTeamIds
  {
    get;

    init
    {
      field = value;
    }
  }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Email)
  ;
}
