namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// Regular maps to "Normal" and My_Favorites to "My Examinations Folder"; the wire text, not the
/// member name, must match.
/// </summary>
public enum FolderType
{
    Unknown,
    [PropertyName("Normal")]
    Regular,
    Search,
    [PropertyName("Tab-Fixed")]
    Tab,
    Category,
    [PropertyName("My Matters Folder")]
    My_Matters,
    [PropertyName("My Examinations Folder")]
    My_Favorites,
    // A kind that callers name and the list above lacks: a folder that holds nothing.
    Empty,
}
