namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Modifies a <see cref="PathExtractorContext" />.
/// </summary>
public abstract record ExtractorAction : DisplayRecord
{
    /// <summary>
    /// Evaluate and possibly modify the extractor context.
    /// </summary>
    public abstract ExtractorActionResult? Invoke(ExtractorActionContext Context);
}
