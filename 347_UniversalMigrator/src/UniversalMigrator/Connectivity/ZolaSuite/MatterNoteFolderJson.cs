/*
 * Describes one matter note folder from JSON. Unlike the ledger records, its properties have
 * public setters, so instances can be changed after deserialization.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record MatterNoteFolderJson : JsonRecord
{
    [JsonPropertyName("FolderId")]
    public long FolderId { get; set; }

    [JsonPropertyName("FolderName")]
    public string? FolderName { get; set; }

    [JsonPropertyName("FolderDescription")]
    public string? FolderDescription { get; set; }

    /// <summary>
    /// Nullable, so a missing or null ParentId stays null rather than becoming zero.
    /// </summary>
    [JsonPropertyName("ParentId")]
    public long? ParentId { get; set; }

    [JsonPropertyName("IsCsa")]
    public bool IsCsa { get; set; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(FolderId)
        .Data.Add(FolderName)
        .Status.AddFlag(IsCsa, "CSA");
}
