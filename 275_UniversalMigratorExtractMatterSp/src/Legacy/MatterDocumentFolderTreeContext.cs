using System.Collections.Immutable;
using UniversalMigrator.Extract.MatterSphere.Legacy.Xml;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

/// <summary>
/// Parsing context for <see cref="MatterDocumentFolderTreeContextCache"/>.
/// </summary>
record MatterDocumentFolderTreeContext : DisplayRecord
{
    /// <summary>
    /// Gets or sets the folder ID.
    /// </summary>
    public required Guid FolderId { get; init; }
    /// <summary>
    /// Gets or sets the matter ID.
    /// </summary>
    public required Int64 MatterId { get; init; }
    /// <summary>
    /// Gets or sets the <see cref="FolderNodeXml"/> stack.
    /// </summary>
    public required ImmutableArray<FolderNodeXml> NodeStack { get; init; }
    /// <summary>
    /// Gets or sets the <see cref="PicklistItem"/> stack.
    /// </summary>
    public required ImmutableArray<PicklistItem?> PicklistStack { get; init; }
    /// <summary>
    /// Gets or sets the unsanitized folder name stack.
    /// </summary>
    public required ImmutableArray<String?> FolderStack { get; init; }

    /// <summary>
    /// Shows the joined folder path so the folder can be identified in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FolderStack.JoinFolderName());
}
