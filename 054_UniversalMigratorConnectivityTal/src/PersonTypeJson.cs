/*
 * Record for a person type, keyed by a long. Its Name, which is null until set, is added to the
 * base debugger display.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record PersonTypeJson
  : JsonBase<long>
{
  public string Name { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(value: Name);
  }
}
