namespace UniversalMigrator.Connectivity.Google;

/// <summary>
/// Specifies the scope used when searching for files in Google Drive or Google Workspace.
/// </summary>
public enum SearchScope
{
    /// <summary>
    /// First member, so value 0: default(SearchScope) and uninitialised fields resolve to Default.
    /// </summary>
    Default,

    /// <summary>
    /// Limits the search to the user's Google Drive.
    /// </summary>
    User,

    /// <summary>
    /// Limits the search to the entire Google Workspace domain.
    /// </summary>
    Domain,

    /// <summary>
    /// Limits the search to a single drive.
    /// </summary>
    Drive,

    /// <summary>
    /// Searches across both personal and shared drives.
    /// </summary>
    AllDrives
}
