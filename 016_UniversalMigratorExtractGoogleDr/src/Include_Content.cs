using Common.Data;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Provides polymorphic configurations for Objects to extract.
/// </summary>
[JsonDerivedType(typeof(Include_Content_FromShares))]
[JsonDerivedType(typeof(Include_Content_FromFolderId))]
[JsonDerivedType(typeof(Include_Content_FromDriveId))]
[JsonDerivedType(typeof(Include_Content_FromMyDrive))]
[JsonDerivedType(typeof(Include_Content_FromMyDrives))]
[JsonDerivedType(typeof(Include_Content_FromOrganizationDrives))]
public abstract record Include_Content
    : DisplayRecord
{
}
