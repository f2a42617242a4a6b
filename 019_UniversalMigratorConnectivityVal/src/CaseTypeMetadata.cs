/*
 * Holds per-case-type labels and a future-incident-date flag read from JSON. In debugger display,
 * it shows the alternate case number label after whatever the base record adds.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public record CaseTypeMetadata : JsonRecord
{
    [JsonPropertyName( "AltCaseNumLabel" )]
    public string? AltCaseNumLabel {get; init;}

    [JsonPropertyName( "AltCaseNum2Label" )]
    public string? AltCaseNum2Label {get; init;}

    /// <summary>
    /// This is a non-nullable bool, so it stays false when the JSON omits it.
    /// </summary>
    [JsonPropertyName( "AllowFutureDateOfIncident" )]
    public bool AllowFutureDateOfIncident {get; init;}

    [JsonPropertyName( "DoiLabel" )]
    public string? DoiLabel {get; init;}

    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
        => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( AltCaseNumLabel );
}
