namespace UniversalMigrator.Connectivity.NetDocuments
{
    /// <summary>
    /// Unknown is zero, so an unset group kind reads as Unknown.
    /// </summary>
    public enum GroupJsonGroupType
    {
        Unknown = 0,
        Internal = 1,
        External = 2,
        // The agents' names for the two kinds: a department group holds internal users, a personal
        // group external ones.
        Department = Internal,
        Personal = External,
    }
}
