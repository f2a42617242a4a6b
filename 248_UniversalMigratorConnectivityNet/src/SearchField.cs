namespace UniversalMigrator.Connectivity.NetDocuments
{
    /// <summary>
    /// Values are explicit and sparse, for example 20 then 54; keep each fixed. Zero is not a
    /// member, so a default value names no field.
    /// </summary>
    public enum SearchField
    {
        DocumentName = 3,
        ShareSpaceName = 4,
        CreatedBetweenDate = 5,
        CreatedBy = 6,
        LastModifiedBetweenDate = 7,
        LastModifiedDate = 8,
        Extension = 11,
        EmailTo = 17,
        EmailCc = 18,
        EmailFrom = 19,
        Folder = 20,
        CheckedOutBy = 54,
        CheckedOutDate = 55,
        CheckedOut = 56,
        EmailId = 250,
        EnvId = 999,
        // Fields that the load-project sources name and the list above lacks.
        ParentId,
        ItemType,
        WorkspaceName,
        // The search caches' names for the extension field.
        COMMON_EXTENSION = Extension,
        Extensions = Extension,
    }
}
