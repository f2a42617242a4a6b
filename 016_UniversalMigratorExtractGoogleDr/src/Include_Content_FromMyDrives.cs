using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Provides a configuration for extracting data from all drives the bot can access.
/// </summary>
public record Include_Content_FromMyDrives
    : Include_Content
{
}
