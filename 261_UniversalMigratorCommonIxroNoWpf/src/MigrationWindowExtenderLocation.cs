namespace UniversalMigrator.Common.IxroNo.Wpf
{
    /// <summary>
    /// Each member names a placement for an extra panel.
    /// </summary>
    public enum MigrationWindowExtenderLocation
    {
        Project,
        Help,
        Instructions,
        // The names that the windows and extenders use for the places above, and the admin tab
        // that only the import window has.
        Project_Tab = Project,
        Tab_Project = Project,
        LoadProject = Project,
        Instructions_Tab = Instructions,
        Tab_Instructions = Instructions,
        Tab_Admin,
    }
}
