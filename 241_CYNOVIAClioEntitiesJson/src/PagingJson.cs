/*
 * Paging links for a response; the debugger display shows the Next link, or "No Additional Data"
 * when Next is blank.
 */
using System.Text.Json.Serialization;
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public record PagingJson : JsonRecord
{
  public required string? Next { get; init; }
  public required string? Previous { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
    .Add(Next.IsBlank() ? "No Additional Data" : $"More Data @ {Next}");
}
