/*
 * Displayable record keyed by a string Key with created and updated timestamps, which meets
 * IHasId<string> by returning Key as its Id.
 */
using System;

namespace UniversalMigrator.Connectivity.Wix;

public record KeyJsonBase : DisplayRecord, IHasId<string>
{
  public string Key { get; init; }
  public DateTimeOffset CreatedDate { get; init; }
  public DateTimeOffset UpdatedDate { get; init; }

  string IHasId<string>.Id => this.Key;

  /// <summary>
  /// Appends Key as the id part of the debugger display that the base builder produces.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder).Id.Add(this.Key);
  }
}
