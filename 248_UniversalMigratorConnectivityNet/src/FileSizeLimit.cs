namespace UniversalMigrator.Connectivity.NetDocuments
{
    /// <summary>
    /// Big is zero, so a default value selects Big rather than Max.
    /// </summary>
    public enum FileSizeLimit
    {
        Big = 0,
        Max = 1,
        TenMegabytes = 2,
        // The inject agents set these names for the two limits the upload reads as Big and Max.
        Regular = Big,
        Large = Max,
    }
}
