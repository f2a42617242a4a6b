using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Provides a configuration for retrieving folder objects by their identifier.
/// </summary>
public record Include_Content_FromFolderId
    : Include_Content
{
    /// <summary>
    /// Gets the identifier of the Shared Drive to retrieve.
    /// </summary>
    public required string Drive_Id { get; init; }

    /// <summary>
    /// Gets the identifier of the folder to retrieve.
    /// </summary>
    public required string Folder_Id { get; init; }
}
