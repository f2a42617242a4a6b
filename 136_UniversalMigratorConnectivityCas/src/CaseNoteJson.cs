/*
 * Case note record pairing note attributes with relationships that may be null.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseNoteJson : JsonBase<string, CaseNoteJsonAttributes, CaseNoteJsonRelationships?>
{
}
