using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Provides a configuration for accessing the users primary Google Drive.
/// </summary>
public record Include_Content_FromMyDrive
    : Include_Content
{
}
