/*
 * Case photo record with a string Id, photo attributes and relationships that may be null.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record CasePhotoJson : JsonBase<string, CasePhotoJsonAttributes, CasePhotoJsonRelationships?>
{
}
