namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>A comment on a document.</summary>
public record DocumentCommentJson : JsonBase<DocumentCommentJsonAttributes, JsonLinks>;
