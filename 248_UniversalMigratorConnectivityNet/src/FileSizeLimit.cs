namespace UniversalMigrator.Connectivity.NetDocuments
{
    /// <summary>
    /// Big is zero, so a default value selects Big rather than Max.
    /// </summary>
    public enum FileSizeLimit
    {
        Big = 0,
        Max = 1,
    }
}
