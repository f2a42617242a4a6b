namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Represents commonly used filter fields by which Salesforce clients can filter requests and search results.
/// </summary>
public static class SearchRequestFields
{
    /// <summary>
    /// Gets the field name representing "Id" for filter comparisons.
    /// </summary>
    public static string Id { get; } = "Id";

    /// <summary>
    /// Gets the field name representing "IsDeleted" for filter comparisons.
    /// </summary>
    public static string IsDeleted { get; } = "IsDeleted";

    /// <summary>
    /// Gets the field name representing "ParentContentFolderId" for filter comparisons.
    /// </summary>
    public static string ParentContentFolderId { get; } = "ParentContentFolderId";

    /// <summary>
    /// Gets the field name representing "ContentDocumentId" for filter comparisons.
    /// </summary>
    public static string ContentDocumentId { get; } = "ContentDocumentId";
}
