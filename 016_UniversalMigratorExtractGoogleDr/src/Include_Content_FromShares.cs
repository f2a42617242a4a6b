using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Provides a configuration for retrieving shared content.
/// </summary>
public record Include_Content_FromShares
    : Include_Content
{
}
