/*
 * Wraps one top-level matter stage under a required Data property.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record MatterStage1JsonContainer : JsonRecord
{
  public required MatterStage1Json Data { get; init; }
}
