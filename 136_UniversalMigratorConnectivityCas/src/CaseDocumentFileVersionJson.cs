/*
 * Binds a file-version record to its string-typed key, attribute type and relationship type
 * through JsonBase.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseDocumentFileVersionJson : JsonBase<string, CaseDocumentFileVersionJsonAttributes, CaseDocumentFileVersionJsonRelationships>;
