/*
 * Tag record carrying the Id of its node, which ListNodeTagsEndpoint fills in.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public record NodeTagJson:JsonBase
{
     public string NodeId { get; init; }
}
