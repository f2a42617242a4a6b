/*
 * Response metadata with paging links and an optional record count; the debugger display shows
 * e.g. "25 Records" only when Records has a value.
 */
using System.Text.Json.Serialization;
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public record MetaJson : JsonRecord
{
  public required PagingJson? Paging { get; init; }
  public required long? Records { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
    .Add(Records.HasValue ? $"{Records} Records" : "").Data
    .Add(Paging);
}
