/*
 * Holds one field's display rule parsed from JSON, each key spelled like its property, and shows
 * the field name when debugging.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Item
{
  public record FieldDisplayRuleJson : JsonBase
  {
    [JsonPropertyName(nameof(FieldName))]
    public string FieldName { get; init; }

    [JsonPropertyName(nameof(DefaultValue))]
    public string DefaultValue { get; init; }

    /// <summary>
    /// Nullable, so a missing key stays null instead of false.
    /// </summary>
    [JsonPropertyName(nameof(Visible))]
    public Boolean? Visible { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
      return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FieldName);
    }
  }
}
