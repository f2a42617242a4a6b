/*
 * Describes a rate that may be tied to a user, group or activity description. Its debugger display
 * shows the award, then the rate formatted per hour, so a Rate of 150 reads "$150/hr", and the
 * note as a postfix.
 */
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;

public record RateJson : IdReferenceJson<long>
{
  public decimal Rate { get; init; }

  public decimal? Award { get; init; }

  public string? Note { get; init; }

  public DateTimeOffset? Date { get; init; }

  public IdReferenceJson<long, UserJson>? User { get; init; }

  public IdReferenceJson<long, GroupJson>? Group { get; init; }

  public IdReferenceJson<long, ActivityDescriptionJson>? Activity_Description { get; init; }

  /// <inheritdoc />
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Award)
        .Data.Add($"${Rate}/hr")
        .Postfix.Add(Note);
}
