using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// The result of an <see cref="ExtractorAction" />.
/// </summary>
public record ExtractorActionResult : DisplayRecord
{
    /// <summary>
    /// Null means the action added no frames, which is distinct from an empty array.
    /// </summary>
    private readonly ImmutableArray<Frame>? cp;
    private readonly PathExtractorContext cq;

    /// <summary>
    /// Frames are the records the action adds, such as users, contacts, matters or documents.
    /// </summary>
    public ImmutableArray<Frame>? Frames { get => cp; init => cp = value; }

    /// <summary>
    /// The <see cref="PathExtractorContext" /> to be used.
    /// </summary>
    public PathExtractorContext NewContext { get => cq; init => cq = value; }

    /// <summary>
    /// The flag shows whether a new context was set.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddCount(Frames, nameof(Frames))
            .Postfix.AddFlag(NewContext, nameof(NewContext));
}
