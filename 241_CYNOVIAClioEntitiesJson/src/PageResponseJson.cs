/*
 * Adds a typed Data payload to the generic response; the debugger display appends Data after the
 * error and metadata.
 */
using System.Text.Json.Serialization;
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public abstract record PageResponseJson<TJson> : GenericResponseJson
{
  public required TJson? Data { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
    .Add(Data);
}
