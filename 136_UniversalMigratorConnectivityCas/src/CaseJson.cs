/*
 * Binds a case record to its string-typed key, attribute type and relationship type.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseJson : JsonBase<string, CaseJsonAttributes, CaseJsonRelationships>;
