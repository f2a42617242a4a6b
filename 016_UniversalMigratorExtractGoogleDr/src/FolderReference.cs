using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Provides a reference to a specific folder identifier within a drive.
/// </summary>
public record FolderReference : DisplayRecord
{
    /// <summary>
    /// Gets the identifier of the drive the folder resides in.
    /// </summary>
    public required string DriveId { get; init; }

    /// <summary>
    /// Gets the identifier of the folder to reference.
    /// </summary>
    public required string FolderId { get; init;  }

    /// <summary>
    /// Generates a pre and post fix for debugger displays.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(FolderId, "Folder")
            .Postfix.AddExpression(DriveId, "Drive");
}
