/*
 * Reads a matter from JSON, adding optional opened and closed dates to JsonRecord<string>.
 */
using System.Text.Json;
using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.Pelvato;

public record MatterGetJson : JsonRecord<string>
{
  public DateTimeOffset? OpenedDate { get; init; }
  public DateTimeOffset? ClosedDate { get; init; }
}
