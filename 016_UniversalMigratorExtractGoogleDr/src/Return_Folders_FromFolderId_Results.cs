using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Storage.Storers;

namespace UniversalMigrator.Extract.GoogleDrive;

/// <summary>
/// Provides a type for receiving results from <see cref="Return_Folders_FromFolderId"/>.
/// </summary>
public record Return_Folders_FromFolderId_Results
    : ReturnResult<ImmutableArray<DriveEntryJson>?>
{
}
