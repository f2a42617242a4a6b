namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

public record DocumentVersionJson : JsonRecord
{
    public long DocumentId { get; init; }

    public string? VersionId { get; init; }

    public long VersionNumber { get; init; }

    public string? CreatedBy { get; init; }

    public DateTimeOffset? CreatedAt { get; init; }

    public long? FileSize { get; init; }

    public string? Comment { get; init; }

    /// <summary>
    /// The id of the document that the version was listed under; set by the tree walk, not read from
    /// the reply.
    /// </summary>
    [JsonIgnore]
    public long? DocumentContent_Document { get; init; }

    /// <summary>
    /// Debugger display shows the version as "v" plus its number, e.g. "v3".
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(VersionNumber, $"v{VersionNumber}")
            ;
    }
}
