namespace UniversalMigrator.Connectivity.NetDocuments
{
    /// <summary>
    /// Active is zero, so a default value reads as Active, not Deleted.
    /// </summary>
    public enum NevStatus
    {
        Active = 0,
        Deleted = 1,
        // The caches' names for the two states.
        ACTIVE = Active,
        TRASH = Deleted,
    }
}
