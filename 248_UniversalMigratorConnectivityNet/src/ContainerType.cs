namespace UniversalMigrator.Connectivity.NetDocuments
{
    /// <summary>
    /// Unknown is zero, so an unset container kind reads as Unknown.
    /// </summary>
    public enum ContainerType
    {
        Unknown = 0,
        Workspace = 1,
        Folder = 2,
        Cabinet = 3,
        CollaborationSpace = 4,
        ShareSpace = 5,
        NoAccess = 6,
        // The agents' name for a collaboration space.
        CollabSpace = CollaborationSpace,
    }
}
