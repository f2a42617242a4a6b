using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Extract.MFiles.Agents;

namespace UniversalMigrator.Extract.MFiles;

/// <summary>
/// The vault's built-in lists (object types and value lists) that map onto fixed packet tables.
/// </summary>
internal enum ValueListI : long
{
    DocumentFile = ValueListIds.Documents,
    DocumentCategory = ValueListIds.Classes,
    User = ValueListIds.Users,
    DocumentFileVersion = CustomValueListIds.DocumentFileVersions,
}
