using System.Text.Json;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>Data transfer object for Docketwise matter settings.</summary>
internal record MatterSettingJson : JsonRecord
{
    /// <summary>
    /// Both ids are optional; a missing key deserializes to null.
    /// </summary>
    public string? ZenleVik_Uid { get; init; }
    public string? InsZoom_Uid { get; init; }
}
