using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record ContentFolderJsonBase : JsonBase
{
    public string Name { get; init; } = null;

    [JsonConverter(typeof(SalesforceIdConverter))]
    public string ParentContentFolderId { get; init; } = null;

    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder: Builder).Data.Add(Name);
    }
}
