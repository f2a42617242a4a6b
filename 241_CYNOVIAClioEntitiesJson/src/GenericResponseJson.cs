/*
 * Base response record carrying an error and optional metadata; its debugger display appends each
 * part's own display only when that part is non-null.
 */
using System.Text.Json.Serialization;
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public record GenericResponseJson : JsonRecord
{
  public required ErrorJson Error { get; init; }
  public required MetaJson? Meta { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
    .Add(Error?.GetDebuggerDisplay()).Data
    .Add(Meta?.GetDebuggerDisplay());
}
