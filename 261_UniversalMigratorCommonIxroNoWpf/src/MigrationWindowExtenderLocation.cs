namespace UniversalMigrator.Common.IxroNo.Wpf
{
    /// <summary>
    /// Each member names a placement for an extra panel.
    /// </summary>
    public enum MigrationWindowExtenderLocation
    {
        Project,
        Help,
        Instructions
    }
}
