namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record ContentVersionCommentJsonBase : JsonBase
{
    public string ContentDocumentId { get; init; } = null;

    public string ContentVersionId { get; init; } = null;

    public string UserComment { get; init; } = null;

    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder: Builder).Data.Add(UserComment);
    }
}
