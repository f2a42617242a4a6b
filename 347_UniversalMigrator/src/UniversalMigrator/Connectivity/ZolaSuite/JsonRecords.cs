/*
 * Records for JSON returned by the ZolaSuite API: CRM sources offered in a dropdown, the wrapper
 * object holding their list, and a user participating in a matter; the public records also add
 * their key fields to a debugger display.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.ZolaSuite;


///<summary>Represents a CRM source offered in the web dropdown</summary>
[Solid]
public record OriginatingSourceJson : JsonRecord, IHasId<Int64>
{
  public required String CrmSourceName { get;init; }
  public required Int64 CrmSourceId { get;init; }
  public required Boolean IsDefault { get;init; }

  /// <summary>
  /// Hidden in the debugger because it only repeats CrmSourceId, which lets Id-based code key these
  /// records.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  Int64 IHasId<Int64>.Id => CrmSourceId;

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
      .Id.Add(CrmSourceId)
      .Data.Add(CrmSourceName)
      .Status.IsDefault(IsDefault);
}//OriginatingSourceJson

internal record OriginatingSourceListJson : JsonRecord
{
  /// <summary>
  /// Nullable so a missing or null list deserializes as null; the endpoint turns that into no
  /// results.
  /// </summary>
  public ImmutableArray<OriginatingSourceJson>? CrmSources { get;init; }
}//OriginatingSourceListJson

///<summary>Represents information about participating user in a matter</summary>

[Solid]
public record MatterParticipatingUserJson : JsonRecord
{
  public required String CollaboratorName { get;init; }
  public required Int64 UserId { get;init; }
  public required Int64 MatterId { get;init; }
  public required Int64 CollaboratorId { get;init; }
  public required Int64 MatterCollaboratorId { get;init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
      .Id.Add(CollaboratorId)
      .Type.Add(CollaboratorName)
      .Data.Add(UserId);
}//MatterParticipatingUserJson
