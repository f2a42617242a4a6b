/*
 * Bundles the location being extracted and a logger for an action's Invoke; the location defaults
 * to PathExtractorContexts.Empty.
 */
using Framework;

namespace UniversalMigrator.Extract.Folder;

public record ExtractorActionContext : DisplayRecord
{
    private readonly PathExtractorContext cn = PathExtractorContexts.Empty;
    private readonly ILogger co;

    public PathExtractorContext Context { get => cn; init => cn = value; }
    public ILogger Logger { get => co; init => co = value; }
}
