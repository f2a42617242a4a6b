/*
 * Binds a folder record to its string-typed key, attribute type and relationship type.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseDocumentFolderJson : JsonBase<string, CaseDocumentFolderJsonAttributes, CaseDocumentFolderJsonRelationships>;
