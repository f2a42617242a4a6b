using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Provides a configuration for retrieving file/folder meta data from Shared Drives.
/// </summary>
public record Include_Content_FromOrganizationDrives
    : Include_Content
{
}
