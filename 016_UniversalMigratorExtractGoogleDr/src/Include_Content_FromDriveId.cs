using Common.Data;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Provides a configuration for retrieving shared drive objects by their identifier.
/// </summary>
public record Include_Content_FromDriveId
    : Include_Content
{
    /// <summary>
    /// Gets the identifier of the Shared Drive to retrieve.
    /// </summary>
    public required string Drive_Id { get; init; }
}
