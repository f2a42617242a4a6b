using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Insert requires user 'View Setup and Configuration' Permission
/// InsertAll does not
/// https://developer.salesforce.com/docs/atlas.en-us.object_reference.meta/object_reference/sforce_api_objects_contentdocument.htm?q=ContentDocument
/// </summary>
public record ContentDocumentJsonBase : JsonBase
{
    /// <summary>
    /// Debugger display shows title and extension, e.g. "Report.pdf"; a null part leaves an empty
    /// piece around the dot.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add($"{Title}.{FileExtension}");
    }

    /// <summary>
    /// Manifests as FK ContentVersion.Id.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? LatestPublishedVersionId { get; init; }
        
    /// <summary>
    /// Id fields go through SalesforceIdConverter when read or written as JSON.
    /// </summary>
    [JsonConverter(typeof(SalesforceIdConverter))]
    public string? ParentId { get; init; }

    /// <remarks>
    /// Hard limit of 255 characters
    /// </remarks>
    public string? Title { get; init; }

    public string? PublishStatus { get; init; }

    public string? Description { get; init; }

    /// <summary>
    /// Size is a long and never null, so it reads as zero when absent.
    /// </summary>
    public long ContentSize { get; init; }

    public string? FileType { get; init; }

    public string? FileExtension { get; init; }
}
