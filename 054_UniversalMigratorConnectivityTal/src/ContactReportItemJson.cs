/*
 * Holds one contact row, using ContactId as its generic identifier and adding it to the debugger
 * display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ContactReportItemJson : JsonRecord, IHasId<long> {
  public required long ContactId { get; init; }

  public required string ContactFullName { get; init; }

  public required long ContactPersonOrgId { get; init; }

  /// <summary>
  /// Explicit implementation, so Id is reachable only through an IHasId&lt;long&gt; reference.
  /// </summary>
  long IHasId<long>.Id => ContactId;

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ContactId);
}
